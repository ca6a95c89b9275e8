using UnityEngine;

/// <summary>
/// Halo around the clock: it sits on Clock, widens by GrowSpeed a second and destroys its own
/// object after LifeTime seconds.
/// </summary>
public class ScoreBehaviour : MonoBehaviour {
	public float LifeTime = 0.5f;
	public float GrowSpeed = 2.0f;
	public GameObject Clock;

	void Start() {
		Destroy (gameObject, LifeTime);
	}

	void Update() {
		float grow = GrowSpeed * Time.deltaTime;
		Vector3 scale = transform.localScale;
		transform.position = Clock.transform.position;
		transform.localScale = new Vector3 (scale.x + grow, scale.y + grow, scale.z);
	}
}
