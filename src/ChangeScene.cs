/*
 * Changes scene in two timed stages. After the given delay, it fires the first child's "next"
 * animator trigger, then loads the scene 0.5 seconds later. The object survives the load and then
 * destroys itself.
 */
using UnityEngine; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour { 
	private const float ANIMATION_LENGTH = 0.5f;
	private const string TRIGGER_NAME = "next";

	private string sceneName; 

	void Start() {
		DontDestroyOnLoad (gameObject);
	}

	public void TransitScene(string name, float timeToChange) { 
		Invoke ("Change", timeToChange);
		sceneName = name; 
		// Lets the overlay catch clicks, so buttons underneath are blocked during the transition.
		transform.GetChild(0).GetComponent<Image> ().raycastTarget = true;
	} 

	void Change () {
		transform.GetChild(0).GetComponent<Animator>().SetTrigger(TRIGGER_NAME); 
		Invoke ("SceneChange", ANIMATION_LENGTH);

	}

	void SceneChange() {
		SceneManager.LoadScene (sceneName);
		Destroy (gameObject, ANIMATION_LENGTH);
	}
}
