/*
 * Starts with its button disabled; pressing it loads the main_menu scene.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {
	public UIButtonExtended button;
	// Use this for initialization
	void Start () {
		button.isEnabled = false;
	}

	void mainMenu(){
		Application.LoadLevel("main_menu");
	}
}
