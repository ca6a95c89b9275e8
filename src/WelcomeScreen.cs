/*
 * Counts Timer down each frame, then transitions once to SceneNameChange. While the Tutorial pref
 * is still 0, it goes to the tutorial scene instead.
 */
using UnityEngine;

public class WelcomeScreen : MonoBehaviour {
	public ChangeScene Transition;
	public float Timer;
	public string SceneNameChange;
	public string Tutorial;

	void Start() {
		if (PlayerPrefs.GetInt("Tutorial") == 0) {
			SceneNameChange = Tutorial;
		}
	}

	void Update () {
		Timer -= Time.deltaTime;
		if (Timer <= 0) {
			Transition.TransitScene (SceneNameChange, 0);
			Destroy(this);
		}
	}
}
