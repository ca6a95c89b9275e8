/*
 * Runs the background shop for one game mode. Awake loads saved data through StoreData, shows the
 * currency, and binds each item panel to this manager with its index, tint and bought state. A
 * purchase goes from ShopItem to ItemBought, which saves through StoreData and updates the shown
 * currency. ReturnColor clears every highlight before the chosen item tints itself.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;

public class ShopActor : MonoBehaviour {
	private const int EXTRA_SHOP_GAMEOBJECTS = 2;
	public GameObject Canvas;
	public GameObject Clock;
	public GameObject ShopPanel;
	public Renderer Quad;
	public SpriteRenderer Icon;
	public Text CurrencyText;
	public int ExtraCanvasObjects;
	public int GameMode;
	public int Currency { get; set; }

	void Awake() {
		GetComponent<StoreData> ().ItemCheck ();

		Currency = GetComponent<StoreData> ().Currency;

		CurrencyText.text = "" + Currency;

		// The first two panel children are not items, so item i is child i+2. For example, item 0
		// is the third child. The same i indexes StoreData.ShopItem.
		for (int i = 0; i < ShopPanel.transform.childCount - EXTRA_SHOP_GAMEOBJECTS; i++) {
			ShopItem Item = ShopPanel.transform.GetChild (i + EXTRA_SHOP_GAMEOBJECTS).gameObject.GetComponent<ShopItem> ();
			Item.Manager = this;
			Item.ItemNum = i;
			Color PanelColor = Color.white;

			// Game modes 0 to 4 get a highlight colour; any other value leaves white.
			switch (GameMode) {
			case 0:
				PanelColor = Color.cyan;
				break;
			case 1:
				PanelColor = Color.yellow;
				break;
			case 2:
				PanelColor = Color.green;
				break;
			case 3:
				PanelColor = Color.red;
				break;
			case 4:
				PanelColor = Color.magenta;
				break;
			}

			// At load, only the item whose material matches the saved background is highlighted.
			if (PlayerPrefs.GetString ("Background") == Item.Mat.name) {
				ShopPanel.transform.GetChild (i + EXTRA_SHOP_GAMEOBJECTS).gameObject.GetComponent<Image> ().color = PanelColor;
			}
			Item.PanelColor = PanelColor;
			if (GetComponent<StoreData> ().ShopItem [i])
				Item.ItemAvailable ();
		}
	}

	public void ItemBought(int cost, int itemNum) {
		GetComponent<StoreData> ().BuyItem (cost, itemNum);
		Currency -= cost;
		CurrencyText.text = "" + Currency;
	}

	public void ToggleShop () {
		// The last ExtraCanvasObjects canvas children stay as they are.
		for (int i = 0; i < Canvas.transform.childCount - ExtraCanvasObjects; i++) {
			Canvas.transform.GetChild (i).gameObject.SetActive (!Canvas.transform.GetChild (i).gameObject.activeSelf);
		}
		if (Clock != null)
			Clock.SetActive (!Clock.activeSelf);
		ShopPanel.SetActive (!ShopPanel.activeSelf);
	}
	public void ReturnColor() {
		for (int counter = 0; counter < ShopPanel.transform.childCount - EXTRA_SHOP_GAMEOBJECTS; counter++) {
			Image current = ShopPanel.transform.GetChild (counter + EXTRA_SHOP_GAMEOBJECTS).gameObject.GetComponent<Image> ();
			current.color = Color.white;
		}
	}
}
