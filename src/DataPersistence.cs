/*
 * Keeps one GameData alive across scenes. The first instance loads the save file, or creates and
 * saves defaults. Any later copy destroys itself.
 */
using UnityEngine;


public class DataPersistence : MonoBehaviour {
	private static DataPersistence dataPersistence;
	public GameData gameData;

	void Awake(){
		if(dataPersistence == null){
			dataPersistence = this;
			DontDestroyOnLoad(gameObject);
			GameData data = SaveLoad.Load();
			if(data == null){
				gameData = new GameData();
				SaveLoad.Save(gameData);
			} else {
				gameData = data;
			}
		}else if (dataPersistence != this){
			Destroy(gameObject);
		}
	}

	public static int getXP(int level){
		return level*100;
	}

	/// <summary>
	/// Integer division, so 250 xp gives level 2.
	/// </summary>
	public static int getLevel(int xp){
		return xp/100;
	}

}
