/*
 * Holds the player's saved progress. It is marked serializable so SaveLoad can write it with
 * BinaryFormatter.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameData {
	public int gems;
	public int gold;
	public int level;
	public int curExperience;
	public int maxExperience;
	public int curHealth;
	public int maxHealth;
	public int highestWave;
	public int currentWave;
	public Dictionary<string, bool> loadout;
	public Dictionary<string, bool> purchasedWeapons;
	
	public GameData(){
		gems = 0;
		gold = 0;
		level = 1;
		curExperience = 0;
		maxExperience = 200;
		curHealth = 10;
		maxHealth = 10;
		highestWave = 0;
		currentWave = 1;
		loadout = new Dictionary<string, bool>();
		purchasedWeapons = new Dictionary<string, bool>();
		// A new save owns the 9mm pistol and has it equipped. The key matches the name GameHUD
		// maps to an icon.
		purchasedWeapons.Add ("1_9mmPistol", true);
		loadout.Add ("1_9mmPistol", true);
		
	}
	
}
