// gets all the data from the game and uses that to show the main menu with relevent data
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public UILabel gems;
	public UILabel gold;
	public UILabel level;

	//the main panels
	public UIPanel mainPanel;
	public UIPanel loadingPanel;
	public UIPanel shopPanel;
	public UIPanel optionsPanel;

	//buttons
	public UIButtonExtended playButton;
	DataPersistence dataPersistence;

	//labels
	public UILabel loadingTextLabel;
	public UILabel loadingPercentLabel;

	public UISprite loadingFill;

	public UISprite experienceFill;
	private AsyncOperation async;
	// Use this for initialization
	void Start () {
		// Keeps this object alive while the game scene loads; LoadGame destroys it afterwards.
		DontDestroyOnLoad (gameObject);
	}
	void Awake(){
		dataPersistence = (DataPersistence)FindObjectOfType(typeof(DataPersistence));
	}

	public void quitGame(){
		Application.Quit();
	}

	// gets any info that needs to be displayed
	void OnGUI () {
		gold.text = dataPersistence.gameData.gold.ToString();
		gems.text = dataPersistence.gameData.gems.ToString();
		level.text = dataPersistence.gameData.level.ToString();
		// Cast to float so the fill is fractional: 150 of 200 XP fills 0.75.
		experienceFill.fillAmount = (float) dataPersistence.gameData.curExperience / (float) dataPersistence.gameData.maxExperience;
		// if the async operation has started
		if(async != null){
			// we give the progress bar the progress of the loading of the level
			loadingFill.fillAmount = async.progress;
			// we get the percent from the fill amount
			loadingPercentLabel.text = ((int) (loadingFill.fillAmount * 100)).ToString ()+"%";
			// based on the percent we display the appropriate text
			if(loadingFill.fillAmount >= .25f && loadingFill.fillAmount < .5f ){
				loadingTextLabel.text = "Reataching gibs...";
			} else if(loadingFill.fillAmount >= .5f && loadingFill.fillAmount < .75f ){
				loadingTextLabel.text = "Preparing fatalities...";
			} else if(loadingFill.fillAmount >= .75f ){
				loadingTextLabel.text = "Picking up shell casings..";
			}
		}
	}

	// gives the player 100 gold and saves their game data
	public void giveGold(){
		// Saving right away keeps the gold even if the game quits before another save.
		dataPersistence.gameData.gold += 100;
		SaveLoad.Save(dataPersistence.gameData);
	}

	// gives the player 10 gems and saves their game data
	public void giveGems(){
		dataPersistence.gameData.gems += 10;
		SaveLoad.Save (dataPersistence.gameData);
	}

	// this opens the loading screen and tells the game to start loading the level
	public void play(){
		mainPanel.enabled = false;
		shopPanel.enabled = false;
		loadingPanel.enabled = true;
		// Disabling play stops a second press from starting another load.
		playButton.isEnabled = false;
		StartCoroutine (LoadGame ());
	}

	// this asyncronously loads the game, and then destorys the main menu object
	IEnumerator LoadGame(){
		// Additive loading keeps this menu in the scene until it destroys itself.
		async = Application.LoadLevelAdditiveAsync("game");
		yield return async;
		// WaitForSeconds uses scaled time, so this pause stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
}
