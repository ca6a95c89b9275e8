/*
 * Keeps one persistent music source, checking each frame to play it while ToggleMusic is 0 and
 * pause it otherwise. It also stops screen sleep.
 */
using UnityEngine;

public class MusicBehaviour : MonoBehaviour {
	private const int MusicOn = 0;
	AudioSource source;

	void Start() {
		DontDestroyOnLoad (gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		source = GetComponent<AudioSource>();
	}
	void Update() {
		if (PlayerPrefs.GetInt ("ToggleMusic") == MusicOn) {
			// Without this check, Play would restart the track every frame.
			if(!source.isPlaying) {
				source.Play();
			}
		} else {
			source.Pause();
		}
	}
}
