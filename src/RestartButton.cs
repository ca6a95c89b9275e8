/*
 * Restarts by sending SceneName to the ChangeScene held by this object's ButtonOptions.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {
	public string SceneName;
	ChangeScene Transition;

	void Start() {
		Transition = GetComponent<ButtonOptions> ().Transition;
	}

	public void RestartGame () {
		Transition.TransitScene (SceneName, 0);
	}

}
