/*
 * Loads the sprite named by the saved "Icon" preference from Resources into this SpriteRenderer.
 */
using UnityEngine;

public class IconChange : MonoBehaviour {
    // Use this for initialization

    void Awake () {
        Sprite sp = Resources.Load<Sprite>(PlayerPrefs.GetString("Icon"));
        GetComponent<SpriteRenderer>().sprite = sp;
	}
}
