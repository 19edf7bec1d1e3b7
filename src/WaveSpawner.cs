using UnityEngine;

public class WaveSpawner : MonoBehaviour {
	public float spawnXMin;
	public float spawnXMax;
	public float spawnZMin;
	public float spawnZMax;
	public GameObject[] zombies;
	private float spawnY = -0.5f;
	public float period = 1f;
	public float startDelay = 5f;
	private float nextActionTime ;
	public int waveNumber;
	public int numberOfZombies;
	public int zombiesAlive;
	public UILabel countdownLabel;
	private bool waveRunning;
	public GameHUD gameHud;
	private DataPersistence dp;
	// Use this for initialization
	void Start () {
		dp = (DataPersistence)FindObjectOfType(typeof(DataPersistence));

		AdColony.Configure( "1.0", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" } );
		AdColony.OnV4VCResult = OnV4VCResult;
		//Called when a video begins playing. Used to pause game logic and music.
		AdColony.OnVideoStarted = OnVideoStart;
		//Called when a video ends. Used to resume game logic and music.
		AdColony.OnVideoFinished = OnVideoFinished;


	}

	// called with the result of a reward video, awards the gems
	void OnV4VCResult(bool success, string name, int amount){
		// Gems are not saved here; they reach disk with the next save, such as the next wave
		// start.
		if(success){
			dp.gameData.gems += amount;
		}
	}

	// stops the game when a video begins
	void OnVideoStart(){
		Time.timeScale = 0;
	}
	// starts the game when the video is finished
	void OnVideoFinished(bool ad_shown){
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Spawning runs only after the countdown has set waveRunning and startDelay has passed.
		if(Time.time > startDelay && waveRunning){
			countdownLabel.enabled = false;

			if (Time.time > nextActionTime ) {
				nextActionTime = Time.time + period;
				// Decide location of spawn
				Vector3 spawnPosition = new Vector3 (Random.Range (spawnXMin, spawnXMax), spawnY, Random.Range(spawnZMin, spawnZMax));
				if(numberOfZombies > 0 ){
					// Random.Range with ints excludes the maximum, so the index is 0 to 3 and
					// zombies needs at least four entries.
					Instantiate (zombies[Random.Range(0,4)], spawnPosition, Quaternion.Euler(0,-90,0));
					numberOfZombies--;
				}
				// zombiesAlive falls only when zd_DamageHandler kills a zombie; at zero the
				// countdown returns.
				if(zombiesAlive == 0){
					waveRunning = false;
					countdownLabel.enabled = true;
				}
			}
		} else {
			// This runs once per wave, since zombiesAlive becomes positive right after.
			if(zombiesAlive == 0){
				startDelay = Time.time + 5;
				waveNumber++;
				dp.gameData.currentWave = waveNumber;
				numberOfZombies = calcNumberOfZombies ();
				zombiesAlive = numberOfZombies;
				// Spawns speed up each wave: wave 3 spawns 14 zombies about 1.67 s apart.
				period = 5f/waveNumber;
				SaveLoad.Save(dp.gameData);
				Time.timeScale = 1;
				// A reward video is offered on every even wave.
				if( waveNumber % 2 == 0 ){
					AdColony.OfferV4VC( true );
				}
			}
			// Truncated seconds left; the wave starts on the frame the label first reads "0".
			countdownLabel.text = ((int)startDelay - (int)Time.time).ToString();
			if(countdownLabel.text == "0"){
				waveRunning = true;
			}

		}
	}

	void calcPeriod(int waveNumber){

	}
	int calcNumberOfZombies(){
		// Wave 1 has 8 zombies, wave 4 has 17.
		return waveNumber*3+5;
	}

}
