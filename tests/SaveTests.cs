/*
 * Checks that SaveLoad writes data.gibs to the persistent data folder and reads it back, and that
 * it refuses types outside its list. Also checks that DataPersistence creates and saves new data
 * or loads an existing save, and keeps one instance across menu loads.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest {
	string SavePath { get { return Path.Combine(Application.persistentDataPath, "data.gibs"); } }

	[Fact]
	public void SaveWritesDataGibsAndLoadReadsItBack(){
		Assert.Null(SaveLoad.Load());
		GameData data = new GameData { gold = 7, highestWave = 3 };
		data.loadout.Add("3_Mac10", true);
		SaveLoad.Save(data);
		Assert.True(File.Exists(SavePath));
		GameData loaded = SaveLoad.Load();
		Assert.Equal(7, loaded.gold);
		Assert.Equal(3, loaded.highestWave);
		Assert.True(loaded.loadout["3_Mac10"]);
	}

	[Fact]
	public void LoadRefusesATypeOutsideItsList(){
		// A file holding a List<int> must make Load throw, because Load accepts only its listed
		// types.
		using(FileStream file = File.Create(SavePath)) new BinaryFormatter().Serialize(file, new List<int> { 1 });
		Assert.Throws<SerializationException>(() => SaveLoad.Load());
	}

	[Fact]
	public void TheFirstDataPersistenceMakesAndSavesNewDataAndOutlivesSceneLoads(){
		Menu();
		DataPersistence first = Find<DataPersistence>();
		Assert.Equal(1, first.gameData.level);
		Assert.NotNull(SaveLoad.Load());
		Menu();
		// Loading the menu again must leave exactly one DataPersistence, and it must be the same
		// instance as before.
		Assert.Same(first, Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(DataPersistence))));
		// Level 3 needs 300 experience, and 250 experience gives level 2.
		Assert.Equal(300, DataPersistence.getXP(3));
		Assert.Equal(2, DataPersistence.getLevel(250));
	}

	[Fact]
	public void AnExistingSaveIsLoaded(){
		SaveLoad.Save(new GameData { gold = 42 });
		Menu();
		Assert.Equal(42, Data.gold);
	}
}
