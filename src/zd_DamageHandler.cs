using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class zd_DamageHandler : vp_DamageHandler {
	// set up the audios
	public AudioClip hit;
	public AudioClip idle;
	public AudioClip death;
	public AudioClip deathHead;
	public AudioClip attack;
	private Transform playerPosition;
	public float speed;
	public int damage = 1 ;
	public float attackSpeed = 1;
	private float nextActionTime;
	private bool alive = true;
	public Transform head;
	public Transform blood9;
	private Collider headCollider;
	private Animator anim; //declare reference à la variable animator

	private WaveSpawner ws;
	private DataPersistence dp;
	// understand if the zombie is next to the player
	private bool atPlayer;
	// Use this for initialization
	protected override void Awake () {
		anim = GetComponent<Animator>();
		anim.SetBool("running", true);
		// The player is found by the "Respawn" tag, so an object with that tag must exist before
		// any zombie spawns.
		playerPosition = GameObject.FindGameObjectWithTag("Respawn").transform; 
		ws= (WaveSpawner)FindObjectOfType(typeof(WaveSpawner));
		dp = (DataPersistence)FindObjectOfType(typeof(DataPersistence));
		// Speed grows slowly with the wave: wave 1 gives about 0.06 and wave 9 gives 0.2 units per
		// fixed step.
		speed = Mathf.Log10(dp.gameData.currentWave+1)/5;
		base.Awake();
	}
	// FixedUpdate is called once per some fixed amount (not framrate based)
	void FixedUpdate () {
		// Cleared every step, so a body hit plays the pain animation only briefly.
		anim.SetBool("bodyHit", false);
		if (CurrentHealth <= 0){
			anim.SetBool("dead", true);
		}
		// if the zombie is to the left of the player, (needed because they start to the right, and always run left)
		else if(transform.position.x <= playerPosition.position.x){
			// stop running
			anim.SetBool("running", false);
			// start attacking
			anim.SetBool("atPlayer", true);
			atPlayer = true;
			// At most one hit lands every attackSpeed seconds while the zombie is at the player.
			if (Time.time > nextActionTime ) {
				nextActionTime = Time.time + attackSpeed;
				dp.gameData.curHealth -= damage;
				// if the player is dead, stop the game, reset their health, update the highest wave for the main menu, display the game over screen, and save the game
				if(dp.gameData.curHealth <= 0){
					Time.timeScale = 0;
					// Health and wave are reset before saving, so the next run starts at full
					// health from wave 1, with slow zombies.
					dp.gameData.curHealth = dp.gameData.maxHealth;
					if(dp.gameData.currentWave > dp.gameData.highestWave){
						dp.gameData.highestWave = dp.gameData.currentWave;
					}
					dp.gameData.currentWave = 1;
					ws.gameHud.highestWaveLabel.text = dp.gameData.highestWave.ToString();
					ws.gameHud.mainMenuButton.isEnabled = true;
					ws.gameHud.gameOverPanel.enabled = true;
					SaveLoad.Save(dp.gameData);
				}
			}
		}
		else {
			// Zombies only move left; reaching the player's x stops them.
			transform.position = new Vector3 (transform.position.x - speed, transform.position.y, transform.position.z);
		}
	}
	// the vp framework had a lot of boilerplate, but needed if statements to enable things
	// ex: if (!enabled)
	public override void Damage( vp_DamageInfo damageInfo ) {
		// if the enemy was headshotted, make sure they aren't playing the normal death, add a little flare by putting blood at the head
		if( damageInfo.Location == vp_DamageInfo.DamageLoc.Head){
			// Clearing dead keeps the normal death animation from replacing the headshot one.
			anim.SetBool("headShotDeath", true);
			anim.SetBool("dead", false);
			Instantiate(blood9, head.position, head.rotation);
			AudioSource.PlayClipAtPoint(deathHead, head.position);
		}
		// if they are hit in their body make sure they don't play the headshot animation, but play the pain animation
		if(damageInfo.Location == vp_DamageInfo.DamageLoc.Body){
			// Animation and sound play before the checks below, so they happen even when the hit
			// deals no damage.
			anim.SetBool("bodyHit", true);
			AudioSource.PlayClipAtPoint(hit, head.position);
		}

		if(!enabled){
			return;
		}
		// don't damage if they are already dead
		if(!vp_Utility.IsActive(gameObject)){
			return;
		}
		// only the master applies damage
		if(!vp_Gameplay.isMaster){
			return;
		}
		// Already dead zombies return here, so zombiesAlive and the rewards are applied at most
		// once per kill.
		if (CurrentHealth <= 0.0f){
			return;
		}
		// remember where the damage came from
		if (damageInfo != null) {
			if (damageInfo.Source != null) {
				Source = damageInfo.Source;
			}
			if (damageInfo.OriginalSource != null) {
				OriginalSource = damageInfo.OriginalSource;
			}
		}
		// ignore bullet damage that comes from the zombie itself
		if (damageInfo.Type == vp_DamageInfo.DamageType.Bullet && m_Source == Transform) {
			return;
		}

		// make sure the zombie can't over heal itself (never heal at at all)
		CurrentHealth = Mathf.Min(CurrentHealth - damageInfo.Damage, MaxHealth);
		// if they are headshotted kill them instantly
		if(damageInfo.Location == vp_DamageInfo.DamageLoc.Head){
			// Any headshot kills, whatever its damage.
			CurrentHealth = 0;
		}
		// if it is online and the source isn't null send the damage to the network
		if (vp_Gameplay.isMultiplayer && damageInfo.Source != null) {
			vp_GlobalEvent<Transform, Transform, float>.Send("TransmitDamage", Transform.root, damageInfo.OriginalSource, damageInfo.Damage);
		}
		// if they are dead
		if(CurrentHealth <= 0){
			// play the sound
			if(damageInfo.Location == vp_DamageInfo.DamageLoc.Body){
				AudioSource.PlayClipAtPoint(death, head.position);
			}
			//dispose of associated ccounting for keeping track of the zombie's life
			ws.zombiesAlive --;

			// give the player some gold and experience every time they kill a zomibe, and more max health on level up
			if(alive  = true){
				// Each kill gives 50 XP and 15 gold: four kills fill level 1's 200 XP, and level 3
				// needs 300 XP, or six kills.
				dp.gameData.curExperience +=50;
				dp.gameData.gold += 15;
				if(dp.gameData.curExperience >= dp.gameData.maxExperience){
					dp.gameData.level ++;
					dp.gameData.maxExperience = DataPersistence.getXP(dp.gameData.level);
					// XP above the threshold is dropped, and current health is not raised with the
					// new maximum.
					dp.gameData.curExperience = 0;
					dp.gameData.maxHealth += 5;
				}
			}
			alive = false;

			// die right away on an insta kill, otherwise after a random delay
			if(m_InstaKill){
				SendMessage("Die");
			} else {
				// The delay lets the death animation play before Die runs.
				vp_Timer.In(Random.Range(MinDeathDelay, MaxDeathDelay), delegate() {
					SendMessage("Die");
				}
				);
			}

		}
	}
}
