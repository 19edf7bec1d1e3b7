/*
 * Switches the player to the weapon GameHUD assigned to this slot when pressed, but only if the
 * slot is active.
 */
using UnityEngine;

public class SpellSlot : MonoBehaviour {
	 vp_FPPlayerEventHandler eventHandler;
	 vp_PlayerInventory playerInventory;
	public vp_Weapon weapon;
	public bool isActive;

	void Start () {
		eventHandler = (vp_FPPlayerEventHandler)FindObjectOfType(typeof(vp_FPPlayerEventHandler));
		playerInventory = (vp_PlayerInventory)FindObjectOfType(typeof(vp_PlayerInventory));
	}
	
	void buttonPress(){
		if(isActive){
			for (int i = 0; i < playerInventory.WeaponHandler.Weapons.Count; i++){
				if(playerInventory.WeaponHandler.Weapons[i] == weapon){
					// SetWeapon takes a one-based number, so the weapon at list index 0 is
					// requested as 1.
					eventHandler.SetWeapon.TryStart(i+1);
						break;
				}
			}
		}
	}
}
