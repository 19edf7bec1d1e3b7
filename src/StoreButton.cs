/*
 * Opens the purchase panel for one store item. It copies its name, title, prices, icons and
 * description into the shared BuyButton. It deactivates every StoreButton so no other item can be
 * picked while the panel is open, and swaps the shop panel for the purchase panel.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class StoreButton : MonoBehaviour {
	public string weaponName;
	public string weaponTitle;
	public int gems;
	public int gold;
	public Texture icon;
	public Texture priceIcon;
	public string description;
	public BuyButton buyButton;
	private DataPersistence dataPersistence;
	public bool isGem;
	public bool isActive = true;

	// Use this for initialization
	void Start () {
		dataPersistence = (DataPersistence)FindObjectOfType(typeof(DataPersistence));
	}
	
	public void buttonPress(){

		if (buyButton == null) {
			Debug.Log ("Buy Button is null!~!!");
		}
		if(!isActive){
			return;
		}
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();
		buyButton.weaponName = weaponName;
		buyButton.weaponHeader.text = weaponTitle;
		buyButton.gems = gems;
		buyButton.gold = gold;
		buyButton.isGem = isGem;
		buyButton.priceImageIcon.mainTexture = priceIcon;
		// The gem price is shown when it is above zero; otherwise the gold price is shown.
		if(gems > 0){
			buyButton.cost.text = gems.ToString();
		} else {
			buyButton.cost.text = gold.ToString();
		}
		buyButton.desc.text = description;
		buyButton.weaponIcon.mainTexture = icon;
		StoreButton[] buttons = (StoreButton[])GameObject.FindObjectsOfType(typeof(StoreButton));
		foreach(StoreButton button in buttons){
			button.isActive = false;
		}
		buyButton.panel.enabled = true;
		buyButton.shopPanel.enabled = false;
		buyButton.buyButton.isEnabled = true;
		buyButton.cancelButton.isEnabled = true;
		buyButton.backButton.isEnabled = false;
		// Buying stays disabled if either price exceeds the balance, for example 150 gold against
		// 100, or if the weapon is already owned. The ownership check keeps BuyButton from adding
		// a duplicate key.
		if(gems > dataPersistence.gameData.gems || gold > dataPersistence.gameData.gold || dataPersistence.gameData.purchasedWeapons.ContainsKey(weaponName)){
			buyButton.buyButton.state = UIButtonColor.State.Disabled;
			buyButton.buyButton.isEnabled = false;
		} else {
			buyButton.buyButton.state = UIButtonColor.State.Normal;
			buyButton.buyButton.isEnabled = true;
		}

	}
}
