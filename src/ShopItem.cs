/*
 * Drives one shop entry. A click buys the entry if it is unbought and affordable, then applies it;
 * once bought, a click just applies it. Applying tints this entry, sets the shared quad's material
 * and icon, and saves both names for later scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {

	public GameObject Lock;

	[Header("Configure")]
	public Material Mat;
	public int Price;

	public int ItemNum { get; set;}
	public ShopActor Manager { get; set;}
	public bool Bought { get; set;}
	public Color PanelColor { get; set;}

	void Start() {
		if (Lock != null)
			Lock.GetComponent<Text>().text = "" + Price;
	}

	public void ShopButton () {
		if (Bought == true) {
			UseItem ();
		} else {
			// A click the player cannot afford does nothing.
			if (Manager.Currency >= Price) {
				Manager.ItemBought (Price, ItemNum);
				ItemAvailable ();
				UseItem ();
			} 
		}
	}

	public void ItemAvailable () {
		Destroy (Lock);
		Bought = true;
	}

	private void UseItem () {
		// The icon comes from the first child's Image.
		Sprite Icon = transform.GetChild (0).gameObject.GetComponent<Image> ().sprite;
		Manager.ReturnColor ();
		GetComponent<Image> ().color = PanelColor;
		Manager.Quad.material = Mat;
		if (Manager.Icon != null)
			Manager.Icon.sprite = Icon;
		PlayerPrefs.SetString ("Background", Mat.name);
		PlayerPrefs.SetString ("Icon", Icon.name);
		Debug.Log (PlayerPrefs.GetString ("Icon"));
	}
}
