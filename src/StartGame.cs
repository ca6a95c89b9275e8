/*
 * Runs the main menu. Every SpawnTime seconds it spawns two Halo effects 0.2 seconds apart. Each
 * mode button stores a scene name and starts the exit. The exit closes the mode list and schedules
 * the scene change two seconds later. It then detaches the clock parts and flings them with
 * physics, plays a sound if sound is enabled, and removes the play button and this component.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	private const int MAX_RANGE = 20;
	private const int TRANSITION_TIME = 2;
	/// <summary>
	/// The first three clock children stay attached, and every later child is thrown.
	/// </summary>
	private const int NO_RIGIDBODY = 3;
	private const int TOGGLE_SOUND_ON = 0;

	public GameObject Clock;
	public GameObject PlayButton;
	public GameObject ModesList;

	[Header("Effects")]
	public GameObject Halo;
	public float SpawnTime;
	private float countUp;
	public string SceneName{ get; set;}

	[Header("Modes Scene Name")]
	public string Classic;
	public string Wordy;
	public string Fade;
	public string Math;
	public string Ultimate;

	ChangeScene Transition;


	void Start() {
		Transition = GetComponent<ButtonOptions>().Transition;
	}

	void Update() {
		countUp += Time.deltaTime;
		if (countUp >= SpawnTime) {
			countUp = 0;
			GameObject halo = Instantiate(Halo);
			halo.GetComponent<ScoreBehaviour>().Clock = Clock;
			Invoke("SecondEffect", 0.2f);
		}
	}

	void SecondEffect() {
		GameObject halo = Instantiate(Halo);
		halo.GetComponent<ScoreBehaviour>().Clock = Clock;
	}

	public void ToggleModes() {
		ModesList.SetActive(!ModesList.activeSelf);
	}

	public void ClassicButton() {
		SceneName = Classic;
		ChangeScene();
	}
	public void WordyButton() {
		SceneName = Wordy;
		ChangeScene ();
	}
	public void FadeButton() {
		SceneName = Fade;
		ChangeScene ();
	}
	public void MathButton() {
		SceneName = Math;
		ChangeScene ();
	}
	public void UltimateButton() {
		SceneName = Ultimate;
		ChangeScene ();
	}

	private void ChangeScene () {
		ModesList.SetActive(false);
		Transition.TransitScene(SceneName, TRANSITION_TIME);

		// Each pass takes child 3. SetParent(null) removes it, so the count drops until three
		// remain. Every child from index 3 on needs a Rigidbody.
		while(Clock.transform.childCount != NO_RIGIDBODY) {
			GameObject part = Clock.transform.GetChild(NO_RIGIDBODY).gameObject;
			if(part.GetComponent<Animator>() != null)
				part.GetComponent<Animator>().enabled = false;
			part.transform.SetParent(null);
			part.GetComponent<Rigidbody>().isKinematic = false;
			float RandomX = Random.Range(-(MAX_RANGE), MAX_RANGE);
			float RandomY = Random.Range (-(MAX_RANGE), MAX_RANGE);
			// The integer Range excludes its maximum, so X and Y fall in -20..19 and the Z push
			// falls in -19..-1.
			float RandomZstart = Random.Range (1, MAX_RANGE);
			part.GetComponent<Rigidbody>().AddForce(new Vector3(RandomX, RandomY,-RandomZstart), ForceMode.Impulse);
		}
		if (PlayerPrefs.GetInt ("ToggleSound") == TOGGLE_SOUND_ON)
			GetComponent<AudioSource> ().Play ();
		Destroy (PlayButton);
		// Removing this component stops the halo spawning in Update.
		Destroy (this);
	}
}
