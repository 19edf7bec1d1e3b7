/*
 * Shows the player's stats during play and fills the weapon slots. Awake finds the shared
 * DataPersistence, inventory, damage handler and wave spawner. It then pairs each loadout weapon
 * in the inventory with an icon and a SpellSlot. OnGUI reads the persisted GameData on every GUI
 * pass, so changes made elsewhere, such as gold from kills, show up without any notification.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameHUD : MonoBehaviour {
	public UILabel gems;
	public UILabel gold;
	public UILabel health;
	public UILabel ammo;
	public UILabel waveLabel;
	public UILabel levelLabel;
	public UISprite levelFill;
	public UISprite healthFill;
	public UIPanel gameOverPanel;
	public UIButtonExtended mainMenuButton;
	public UILabel highestWaveLabel;
	private vp_FPPlayerDamageHandler playerDamage;
	private DataPersistence dataPersistence;
	private vp_PlayerInventory playerInventory;
	private WaveSpawner waveSpawner;

	public UITexture[] icons;
	public SpellSlot[] spells;

	protected Dictionary<string, Texture> textureMap;

	public Texture mac10;
	public Texture pistol9mm;
	public Texture shotgun12gauge;
	public Texture ak47;
	public Texture mg5;
	public Texture m16;

	// Use this for initialization
	void Awake () {
		playerDamage = (vp_FPPlayerDamageHandler)FindObjectOfType(typeof(vp_FPPlayerDamageHandler));
		dataPersistence = (DataPersistence)FindObjectOfType(typeof(DataPersistence));
		playerInventory = (vp_PlayerInventory)FindObjectOfType(typeof(vp_PlayerInventory));
		waveSpawner = (WaveSpawner) FindObjectOfType(typeof(WaveSpawner));
		if (textureMap == null){
			textureMap = new Dictionary<string, Texture>();
			textureMap.Add("1_9mmPistol", pistol9mm);
			textureMap.Add("2_12GaugeShotgun", shotgun12gauge);
			textureMap.Add("3_Mac10", mac10);
			textureMap.Add("4_AK47", ak47);
			textureMap.Add("5_MG5", mg5);
			textureMap.Add("6_M16", m16);
		}

		if(playerInventory != null){
			int index = 0;

			foreach (vp_Weapon w in playerInventory.WeaponIdentifiers.Keys)
			{
				// Weapons that are not in the saved loadout get no slot. The key is the weapon
				// object's name, so it must match the loadout and texture map strings.
				if (w == null || !dataPersistence.gameData.loadout.ContainsKey(w.name))
					continue;
				Texture texture = null;
				
				textureMap.TryGetValue(w.name, out texture);
				if (texture != null){
					icons[index].mainTexture = texture;
					spells[index].isActive = true;
					spells[index].weapon = w;
				}
				// The index advances even when no texture is found, which leaves that slot blank.
				// The icons and spells arrays need at least as many entries as there are equipped
				// weapons.
				index++;
			}
		}
	}

	void OnGUI () {
		if(playerDamage != null){
			health.text = dataPersistence.gameData.curHealth.ToString()+ "/" +dataPersistence.gameData.maxHealth.ToString();
		}
		if(dataPersistence != null){
			gems.text = dataPersistence.gameData.gems.ToString();
			gold.text = dataPersistence.gameData.gold.ToString();
		}
		if(playerInventory != null){
			ammo.text = playerInventory.GetAmmoInCurrentWeapon().ToString();
		}
		if(waveLabel != null){
			waveLabel.text = waveSpawner.waveNumber.ToString();
		}
		levelLabel.text = dataPersistence.gameData.level.ToString();
		// Both values are cast to float to avoid integer division; for example, 50 of 200
		// experience gives a fill of 0.25.
		levelFill.fillAmount = (float) dataPersistence.gameData.curExperience / (float) dataPersistence.gameData.maxExperience;
		healthFill.fillAmount = (float) dataPersistence.gameData.curHealth / (float) dataPersistence.gameData.maxHealth;
	}
}
