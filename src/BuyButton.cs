/*
 * Completes a purchase that a StoreButton has staged in these public fields. It charges the staged
 * gem and gold prices, then either adds a gem or records the weapon as owned and equipped. It
 * saves the data and returns to the shop view. The closing reset matches CancelButton, so both
 * ways out leave every StoreButton active again.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {
	public string weaponName;
	public string weaponTitle;
	public int gems;
	public int gold;
	public string description;
	public UIButtonExtended buyButton;
	public UIButtonExtended cancelButton;
	public bool isGem;
	public UILabel cost;
	public UILabel desc;
	public UILabel weaponHeader;
	public UITexture weaponIcon;
	public UITexture priceImageIcon;
	public UIPanel panel;
	public UIPanel shopPanel;
	public UIButtonExtended backButton;
	private DataPersistence dataPersistence;
	// Use this for initialization
	void Start () {
		dataPersistence = (DataPersistence)FindObjectOfType(typeof(DataPersistence));
		buyButton.isEnabled = false;
	}
	
	public void buttonPress(){
		dataPersistence.gameData.gems -= gems;
		dataPersistence.gameData.gold -= gold;
		if(isGem){
			dataPersistence.gameData.gems += 1;
		} else {
			// Dictionary.Add throws on an existing key. StoreButton only enables buying when the
			// weapon is not yet in purchasedWeapons.
			dataPersistence.gameData.purchasedWeapons.Add(weaponName, true);
			dataPersistence.gameData.loadout.Add(weaponName, true);
		}
		SaveLoad.Save(dataPersistence.gameData);
		StoreButton[] buttons = (StoreButton[])GameObject.FindObjectsOfType(typeof(StoreButton));
		foreach(StoreButton button in buttons){
			button.isActive = true;
		}
		panel.enabled = false;
		shopPanel.enabled = true;
		cancelButton.isEnabled = false;
		buyButton.isEnabled = false;
		backButton.isEnabled = true;

	}
}
