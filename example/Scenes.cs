// The game's two scenes, "main_menu" and "game", as code that builds each one's objects and sets their fields as
// Unity's Inspector would. There is no art: textures and clips are blank objects.
using UnityEngine;

public static class Scenes {
	public static void Register(){
		Application.scenes["main_menu"] = MainMenuScene;
		Application.scenes["game"] = GameScene;
	}

	static T Make<T>(string name, Transform parent) where T : Component {
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		return obj.AddComponent<T>();
	}

	static Texture Blank(string name){
		return new Texture { name = name };
	}

	public static void MainMenuScene(){
		Make<DataPersistence>("DataPersistence", null);
		MainMenu menu = Make<MainMenu>("MainMenu", null);
		Transform ui = menu.transform;
		menu.gold = Make<UILabel>("Gold", ui);
		menu.gems = Make<UILabel>("Gems", ui);
		menu.level = Make<UILabel>("Level", ui);
		menu.experienceFill = Make<UISprite>("ExperienceFill", ui);
		menu.mainPanel = Make<UIPanel>("MainPanel", ui);
		menu.shopPanel = Make<UIPanel>("ShopPanel", ui);
		menu.loadingPanel = Make<UIPanel>("LoadingPanel", ui);
		menu.loadingPanel.enabled = false;
		menu.loadingTextLabel = Make<UILabel>("LoadingText", ui);
		menu.loadingPercentLabel = Make<UILabel>("LoadingPercent", ui);
		menu.loadingFill = Make<UISprite>("LoadingFill", ui);
		menu.loadingFill.fillAmount = 0;
		menu.playButton = Make<UIButtonExtended>("PlayButton", ui);

		BuyButton buy = Make<BuyButton>("Buy", ui);
		buy.buyButton = buy.gameObject.AddComponent<UIButtonExtended>();
		buy.panel = Make<UIPanel>("BuyDialog", ui);
		buy.panel.enabled = false;
		buy.shopPanel = menu.shopPanel;
		buy.backButton = Make<UIButtonExtended>("Back", ui);
		buy.weaponHeader = Make<UILabel>("WeaponHeader", ui);
		buy.desc = Make<UILabel>("Description", ui);
		buy.cost = Make<UILabel>("Cost", ui);
		buy.weaponIcon = Make<UITexture>("WeaponIcon", ui);
		buy.priceImageIcon = Make<UITexture>("PriceIcon", ui);
		CancelButton cancel = Make<CancelButton>("Cancel", ui);
		cancel.cancelButton = buy.cancelButton = cancel.gameObject.AddComponent<UIButtonExtended>();
		cancel.buyButton = buy.buyButton;
		cancel.backButton = buy.backButton;
		cancel.panel = buy.panel;
		cancel.shopPanel = menu.shopPanel;

		Texture goldIcon = Blank("gold"), gemIcon = Blank("gem");
		Store("Shotgun", "2_12GaugeShotgun", "12 Gauge Shotgun", "Clears the street in front of you.", 0, 100, goldIcon, buy);
		Store("AK47", "4_AK47", "AK-47", "Fast and heavy.", 10, 0, gemIcon, buy);
		Store("GemPack", "GemPack", "Gem", "One gem for your gold.", 0, 50, goldIcon, buy).isGem = true;
	}

	static StoreButton Store(string obj, string weapon, string title, string description, int gems, int gold, Texture priceIcon, BuyButton buy){
		StoreButton button = Make<StoreButton>(obj, buy.transform.parent);
		button.weaponName = weapon;
		button.weaponTitle = title;
		button.description = description;
		button.gems = gems;
		button.gold = gold;
		button.icon = Blank(weapon);
		button.priceIcon = priceIcon;
		button.buyButton = buy;
		return button;
	}

	public static void GameScene(){
		GameObject player = new GameObject("Player");
		player.tag = "Respawn";
		player.AddComponent<vp_FPPlayerDamageHandler>().MaxHealth = 10;
		vp_WeaponHandler weapons = player.AddComponent<vp_WeaponHandler>();
		player.AddComponent<vp_PlayerInventory>();
		player.AddComponent<vp_FPPlayerEventHandler>();
		string[] names = { "1_9mmPistol", "2_12GaugeShotgun", "3_Mac10", "4_AK47", "5_MG5", "6_M16" };
		int[] ammo = { 12, 8, 30, 30, 100, 30 };
		for(int i = 0; i < names.Length; i++){
			vp_Weapon weapon = Make<vp_Weapon>(names[i], player.transform);
			weapon.AmmoCount = ammo[i];
			weapons.Weapons.Add(weapon);
		}
		weapons.CurrentWeaponIndex = 1;
		weapons.Weapons[0].gameObject.AddComponent<Weapon>();

		GameHUD hud = Make<GameHUD>("HUD", null);
		Transform ui = hud.transform;
		hud.health = Make<UILabel>("Health", ui);
		hud.healthFill = Make<UISprite>("HealthFill", ui);
		hud.gems = Make<UILabel>("Gems", ui);
		hud.gold = Make<UILabel>("Gold", ui);
		hud.ammo = Make<UILabel>("Ammo", ui);
		hud.waveLabel = Make<UILabel>("Wave", ui);
		hud.levelLabel = Make<UILabel>("Level", ui);
		hud.levelFill = Make<UISprite>("LevelFill", ui);
		hud.gameOverPanel = Make<UIPanel>("GameOverPanel", ui);
		hud.gameOverPanel.enabled = false;
		hud.highestWaveLabel = Make<UILabel>("HighestWave", ui);
		MainMenuButton mainMenu = Make<MainMenuButton>("MainMenuButton", ui);
		hud.mainMenuButton = mainMenu.button = mainMenu.gameObject.AddComponent<UIButtonExtended>();
		hud.icons = new UITexture[names.Length];
		hud.spells = new SpellSlot[names.Length];
		for(int i = 0; i < names.Length; i++){
			hud.icons[i] = Make<UITexture>("Icon" + (i + 1), ui);
			hud.spells[i] = Make<SpellSlot>("Slot" + (i + 1), ui);
		}
		hud.pistol9mm = Blank("pistol9mm");
		hud.shotgun12gauge = Blank("shotgun12gauge");
		hud.mac10 = Blank("mac10");
		hud.ak47 = Blank("ak47");
		hud.mg5 = Blank("mg5");
		hud.m16 = Blank("m16");
		Make<PauseButton>("PauseButton", ui);

		WaveSpawner spawner = Make<WaveSpawner>("WaveSpawner", null);
		spawner.spawnXMin = 20;
		spawner.spawnXMax = 30;
		spawner.spawnZMin = -2;
		spawner.spawnZMax = 2;
		spawner.countdownLabel = Make<UILabel>("Countdown", ui);
		spawner.gameHud = hud;
		GameObject blood = new GameObject("Blood");
		blood.SetActive(false);
		AudioClip clip = new AudioClip { name = "zombie" };
		spawner.zombies = new GameObject[4];
		for(int i = 0; i < spawner.zombies.Length; i++){
			zd_DamageHandler zombie = Make<zd_DamageHandler>("Zombie" + (i + 1), null);
			zombie.gameObject.AddComponent<Animator>();
			zombie.gameObject.SetActive(false);
			zombie.MaxHealth = 3;
			zombie.MinDeathDelay = 1;
			zombie.MaxDeathDelay = 2;
			zombie.head = zombie.transform;
			zombie.blood9 = blood.transform;
			zombie.hit = zombie.idle = zombie.death = zombie.deathHead = zombie.attack = clip;
			spawner.zombies[i] = zombie.gameObject;
		}

		CityMover city = Make<CityMover>("CityMover", null);
		city.city = city.checkPos = new GameObject("City").transform;
		city.city.position = new Vector3(104.6987f, 0, 40);
		city.originalPos = new GameObject("CityStart").transform;
		city.originalPos.position = new Vector3(4.6987f, 0, 40);
		city.speed = .1f;
	}
}
