/*
 * Shows the last score and the mode record that StoreData.CheckScore left in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowScore : MonoBehaviour {
	public Text Score;

	void Start () {

		Score.text = "SCORE " + PlayerPrefs.GetInt ("CurrentScore") + "\n" + "RECORD " +
			PlayerPrefs.GetInt ("GameModeScore");
	}
}
