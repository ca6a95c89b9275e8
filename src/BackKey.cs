/*
 * Each frame, Escape quits, sends PauseGame to this object, or goes to the menu through
 * ButtonOptions, depending on Status.
 */
using UnityEngine;

public class BackKey : MonoBehaviour {

	public enum State {
		Exit, Game, ReturnToMain
	};

	public State Status;
	public GameObject Timer;

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (Status == State.Exit)
				Application.Quit ();
			if (Status == State.Game)
				SendMessage ("PauseGame");
			if (Status == State.ReturnToMain)
				GetComponent<ButtonOptions> ().Home ();
		}
	}
}
