/*
 * Pulses the renderer's alpha by moving count up to 2, then down to -1, by FadeSpeed per frame.
 * The speed therefore depends on frame rate.
 */
using UnityEngine;

public class PlayButtonAnimation : MonoBehaviour {
	private bool show;
	private float count;
	public float FadeSpeed = 0.01f;

	void Update() {
		if (show == true) {
			count += FadeSpeed;
			if (count >= 2) {
				show = false;
			}
		} else {
			count -= FadeSpeed;
			if (count <= -1) {
				show = true;
			}
		}
		GetComponent<Renderer>().material.color = new Color(1, 1, 1, count);
	}
}
