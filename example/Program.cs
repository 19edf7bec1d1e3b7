// The start: does Unity's part. It loads "main_menu", then takes one command a line from standard input and,
// after each, prints what the screen shows. Commands: `<object> <method>` (a click), `wait <seconds>`,
// `shoot head|body <damage>`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program {
	public const float FrameLength = .02f;

	public static void Main(){
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		bool running = true;
		Application.quitting += () => running = false;
		Scenes.Register();
		Application.LoadLevel("main_menu");
		Application.RunFrame(FrameLength);
		Console.WriteLine(Screen());
		string line;
		while(running && (line = Console.ReadLine()) != null){
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if(words.Length < 2) continue;
			if(words[0] == "wait"){
				Wait(float.Parse(words[1]));
			} else if(words[0] == "shoot" && words.Length > 2){
				Shoot(words[1] == "head" ? vp_DamageInfo.DamageLoc.Head : vp_DamageInfo.DamageLoc.Body, float.Parse(words[2]));
			} else {
				Click(words[0], words[1]);
			}
			if(!running) break;
			Application.RunFrame(FrameLength);
			Console.WriteLine("> " + line + "\n" + Screen());
		}
	}

	public static void Wait(float seconds){
		for(int frame = (int)Math.Round(seconds / FrameLength); frame > 0; frame--) Application.RunFrame(FrameLength);
	}

	// a click, as NGUI sends it: none on a disabled button
	public static void Click(string objectName, string method){
		GameObject obj = GameObject.Find(objectName);
		UIButton button = obj == null ? null : obj.GetComponent<UIButton>();
		if(obj != null && (button == null || button.isEnabled)) obj.SendMessage(method);
	}

	// the part UFPS's bullet plays: one round of the current weapon, then the damage on the live zombie nearest the player
	public static void Shoot(vp_DamageInfo.DamageLoc location, float damage){
		vp_PlayerInventory inventory = (vp_PlayerInventory)UnityEngine.Object.FindObjectOfType(typeof(vp_PlayerInventory));
		if(inventory == null || inventory.GetAmmoInCurrentWeapon() == 0) return;
		vp_WeaponHandler weapons = inventory.WeaponHandler;
		weapons.Weapons[weapons.CurrentWeaponIndex - 1].AmmoCount--;
		Transform player = inventory.transform;
		zd_DamageHandler zombie = ((zd_DamageHandler[])UnityEngine.Object.FindObjectsOfType(typeof(zd_DamageHandler)))
			.Where(z => z.CurrentHealth > 0).OrderBy(z => Math.Abs(z.transform.position.x - player.position.x)).FirstOrDefault();
		if(zombie != null){
			zombie.Damage(new vp_DamageInfo { Damage = damage, Type = vp_DamageInfo.DamageType.Bullet, Location = location, Source = player, OriginalSource = player });
		}
	}

	static string Screen(){
		List<string> shown = new List<string>();
		foreach(UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel))){
			if(label.enabled) shown.Add(label.name + ": " + label.text);
		}
		foreach(UISprite sprite in UnityEngine.Object.FindObjectsOfType(typeof(UISprite))){
			shown.Add(sprite.name + ": " + sprite.fillAmount.ToString("0.00"));
		}
		foreach(UIPanel panel in UnityEngine.Object.FindObjectsOfType(typeof(UIPanel))){
			if(panel.enabled) shown.Add("[" + panel.name + "]");
		}
		return string.Join(" | ", shown);
	}
}
