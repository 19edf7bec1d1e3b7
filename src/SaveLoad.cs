/*
 * Writes and reads the player's GameData as a binary file named data.gibs under Unity's persistent
 * data path. Load returns null when that file is absent, and DataPersistence treats that as a new
 * game.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public static class SaveLoad {

	// only lets the types of the save data be read back
	private sealed class GameDataBinder : SerializationBinder {
		private static readonly string[] allowedTypes = new string[] {
			typeof(GameData).FullName,
			typeof(Dictionary<string, bool>).FullName,
			typeof(KeyValuePair<string, bool>).FullName,
			typeof(KeyValuePair<string, bool>[]).FullName,
			EqualityComparer<string>.Default.GetType().FullName
		};

		/// <summary>
		/// Returning null lets the formatter use its default binding for a listed type name. Any
		/// other name throws, which aborts Load.
		/// </summary>
		public override System.Type BindToType(string assemblyName, string typeName){
			foreach(string allowed in allowedTypes){
				if(allowed == typeName){
					return null;
				}
			}
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}
	}

	public static void Save(GameData gd){
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create( Application.persistentDataPath + "/data.gibs");
		bf.Serialize(file, gd);
		file.Close();
	}

	public static GameData Load(){
		if(File.Exists(Application.persistentDataPath + "/data.gibs")){
			BinaryFormatter bf = new BinaryFormatter();
			// Only reading uses the binder, so a save file must contain nothing but the listed
			// types.
			bf.Binder = new GameDataBinder();

			FileStream file = File.Open(Application.persistentDataPath + "/data.gibs", FileMode.Open);
			GameData data = (GameData)bf.Deserialize(file);
			file.Close();
			return data;
		}
		return null;
	}
}
