/*
 * Closes the purchase panel without charging anything. It reactivates every StoreButton that
 * StoreButton.buttonPress deactivated, shows the shop panel again and re-enables only the back
 * button.
 */
using UnityEngine;

public class CancelButton : MonoBehaviour {
	public UIPanel panel;
	public UIPanel shopPanel;
	public UIButtonExtended cancelButton;
	public UIButtonExtended buyButton;
	public UIButtonExtended backButton;
	// Use this for initialization
	void Start () {
		cancelButton.isEnabled = false;
	}
	
	void buttonPress(){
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
