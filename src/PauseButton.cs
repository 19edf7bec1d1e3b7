/*
 * Pauses the game by setting the time scale to zero when pressed.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	void buttonPress(){
		Time.timeScale = 0;
	}
	
}
