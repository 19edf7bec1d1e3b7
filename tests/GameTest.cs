using System;
using System.IO;
using UnityEngine;
using Xunit;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts from an empty engine, saving into its own folder
public abstract class GameTest {
	protected GameTest(){
		foreach(GameObject obj in UnityEngine.Object.FindObjectsOfType(typeof(GameObject))) UnityEngine.Object.DestroyImmediate(obj);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Time.timeScale = 1;
		Scenes.Register();
	}

	protected static T Find<T>() where T : Component {
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	protected static GameData Data { get { return Find<DataPersistence>().gameData; } }

	protected static void Frame(){
		Application.RunFrame(Program.FrameLength);
	}

	protected static void Menu(){
		Application.LoadLevel("main_menu");
		Frame();
	}

	// the game scene, with the game data from the menu's and these weapons added to the loadout
	protected static void Game(params string[] loadout){
		Application.LoadLevel("main_menu");
		foreach(string weapon in loadout) Data.loadout.Add(weapon, true);
		Application.LoadLevel("game");
		Frame();
	}
}
