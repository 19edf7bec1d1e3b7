using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest {
	static zd_DamageHandler[] Zombies(){
		return (zd_DamageHandler[])UnityEngine.Object.FindObjectsOfType(typeof(zd_DamageHandler));
	}

	// the first wave's first zombie, once the countdown is over
	static zd_DamageHandler FirstZombie(){
		Game();
		Program.Wait(5.1f);
		return Assert.Single(Zombies());
	}

	[Fact]
	public void TheHudShowsTheLoadoutAndThePlayer(){
		Game("3_Mac10");
		Data.curHealth = 5;
		Data.curExperience = 50;
		Frame();
		GameHUD hud = Find<GameHUD>();
		Assert.Equal(new[] { hud.pistol9mm, hud.mac10, null }, hud.icons.Take(3).Select(i => i.mainTexture));
		Assert.Equal(new[] { true, true, false }, hud.spells.Take(3).Select(s => s.isActive));
		Assert.Equal("3_Mac10", hud.spells[1].weapon.name);
		Assert.Equal(new[] { "5/10", "0", "0", "12", "1", "1" }, new[] { hud.health, hud.gems, hud.gold, hud.ammo, hud.waveLabel, hud.levelLabel }.Select(l => l.text));
		Assert.Equal(.25f, hud.levelFill.fillAmount);
		Assert.Equal(.5f, hud.healthFill.fillAmount);
	}

	[Fact]
	public void AnActiveWeaponSlotMakesItsWeaponTheCurrentOne(){
		Game("3_Mac10");
		vp_PlayerInventory inventory = Find<vp_PlayerInventory>();
		Program.Click("Slot2", "buttonPress");
		Frame();
		Assert.Equal("3_Mac10", inventory.WeaponHandler.Weapons[inventory.WeaponHandler.CurrentWeaponIndex - 1].name);
		Assert.Equal("30", Find<GameHUD>().ammo.text);
		Program.Click("Slot3", "buttonPress");
		Assert.Equal(3, inventory.WeaponHandler.CurrentWeaponIndex);
	}

	[Fact]
	public void AWaveCountsDownThenSendsItsZombiesAndTheNextFollowsTheLastKill(){
		Game();
		WaveSpawner spawner = Find<WaveSpawner>();
		Assert.Equal("5", spawner.countdownLabel.text);
		Assert.Equal(new[] { 1, 8, 8 }, new[] { spawner.waveNumber, spawner.numberOfZombies, spawner.zombiesAlive });
		Assert.Equal(5f, spawner.period);
		Assert.Equal(1, SaveLoad.Load().currentWave);
		Program.Wait(4);
		Assert.Equal("1", spawner.countdownLabel.text);
		Program.Wait(1.1f);
		Assert.False(spawner.countdownLabel.enabled);
		Vector3 at = Assert.Single(Zombies()).transform.position;
		Assert.InRange(at.x, spawner.spawnXMin - 1, spawner.spawnXMax);
		Assert.InRange(at.z, spawner.spawnZMin, spawner.spawnZMax);
		Program.Wait(5);
		Assert.Equal(2, Zombies().Length);
		// the wave's last kill
		spawner.numberOfZombies = 0;
		spawner.zombiesAlive = 1;
		Program.Shoot(vp_DamageInfo.DamageLoc.Head, 1);
		Program.Wait(5);
		Assert.True(spawner.countdownLabel.enabled);
		Assert.Equal(new[] { 2, 11 }, new[] { spawner.waveNumber, spawner.numberOfZombies });
		Assert.Equal(2.5f, spawner.period);
		Assert.Equal(2, SaveLoad.Load().currentWave);
	}

	[Fact]
	public void ARewardVideoGivesItsGemsAndPausesTheGameWhileItPlays(){
		Game();
		AdColony.OnV4VCResult(true, "zone", 5);
		AdColony.OnV4VCResult(false, "zone", 5);
		Assert.Equal(5, Data.gems);
		// during the countdown, too
		AdColony.OnVideoStarted();
		Frame();
		Assert.Equal(0, Time.timeScale);
		AdColony.OnVideoFinished(true);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AZombieRunsToThePlayerThenAttacksUntilGameOver(){
		zd_DamageHandler zombie = FirstZombie();
		float x = zombie.transform.position.x;
		Frame();
		Assert.Equal(Mathf.Log10(2) / 5, zombie.speed);
		Assert.Equal(x - zombie.speed, zombie.transform.position.x, 3);
		zombie.transform.position = new Vector3(0, 0, 0);
		Program.Wait(zombie.attackSpeed);
		Assert.Equal(10 - zombie.damage, Data.curHealth);
		Data.curHealth = zombie.damage;
		Program.Wait(zombie.attackSpeed);
		GameHUD hud = Find<GameHUD>();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { 10, 1, 1 }, new[] { Data.curHealth, Data.highestWave, Data.currentWave });
		Assert.Equal("1", hud.highestWaveLabel.text);
		Assert.True(hud.gameOverPanel.enabled && hud.mainMenuButton.isEnabled);
		Assert.Equal(1, SaveLoad.Load().highestWave);
		// a highest wave that is not beaten stays
		Data.highestWave = 5;
		Data.curHealth = zombie.damage;
		Time.timeScale = 1;
		Program.Wait(zombie.attackSpeed);
		Assert.Equal(5, Data.highestWave);
	}

	[Fact]
	public void AKillPaysGoldAndExperienceAndTheZombieDiesAfterADelay(){
		zd_DamageHandler zombie = FirstZombie();
		WaveSpawner spawner = Find<WaveSpawner>();
		Program.Shoot(vp_DamageInfo.DamageLoc.Body, 1);
		Assert.Equal(zombie.MaxHealth - 1, zombie.CurrentHealth);
		Program.Shoot(vp_DamageInfo.DamageLoc.Body, zombie.MaxHealth);
		Assert.Equal(new[] { 7, 15, 50 }, new[] { spawner.zombiesAlive, Data.gold, Data.curExperience });
		Assert.True(zombie.gameObject.activeSelf);
		Program.Wait(zombie.MaxDeathDelay);
		Assert.False(zombie.gameObject.activeSelf);
		// a dead zombie takes no more damage
		zombie.Damage(new vp_DamageInfo { Damage = 1, Location = vp_DamageInfo.DamageLoc.Body });
		Assert.Equal(15, Data.gold);
	}

	[Fact]
	public void AHeadShotKillsAtOnceAndAKillAtMaxExperienceLevelsUp(){
		zd_DamageHandler zombie = FirstZombie();
		Data.curExperience = 150;
		Program.Shoot(vp_DamageInfo.DamageLoc.Head, 1);
		Assert.Equal(0, zombie.CurrentHealth);
		Assert.Equal(new[] { 2, 200, 0, 15 }, new[] { Data.level, Data.maxExperience, Data.curExperience, Data.maxHealth });
	}

	[Fact]
	public void TheCitySlidesLeftAndJumpsBack(){
		Game();
		CityMover mover = Find<CityMover>();
		float x = mover.city.position.x;
		Frame();
		Assert.Equal(x - mover.speed, mover.city.position.x, 3);
		mover.checkPos.position = new Vector3(mover.checkOriginal.x, 0, 0);
		Frame();
		Assert.Equal(104.6987f - mover.speed, mover.city.position.x, 3);
	}

	[Fact]
	public void PauseStopsTime(){
		Game();
		Program.Click("PauseButton", "buttonPress");
		Program.Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("5", Find<WaveSpawner>().countdownLabel.text);
	}

	[Fact]
	public void TheMainMenuButtonWaitsForGameOverThenLoadsTheMenuKeepingTheData(){
		Game();
		GameData data = Data;
		Program.Click("MainMenuButton", "mainMenu");
		Assert.NotNull(Find<WaveSpawner>());
		Find<GameHUD>().mainMenuButton.isEnabled = true;
		Program.Click("MainMenuButton", "mainMenu");
		Assert.Null(Find<WaveSpawner>());
		Assert.NotNull(Find<MainMenu>());
		Assert.Same(data, Data);
	}

	[Fact]
	public void TheOldWeaponScriptRemovesItself(){
		Game();
		Assert.Null(GameObject.Find("1_9mmPistol").GetComponent<Weapon>());
	}
}
