/*
 * Exercises the store's buy dialog. Picking an item fills and opens the dialog and locks the other
 * store buttons. Buy is enabled only when the price can be paid and the weapon is not already
 * owned. Buy or Cancel closes the dialog and brings the store back. Each test loads the menu, sets
 * the currencies and finds the BuyButton through the Store helper.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest {
	BuyButton buy;

	void Store(int gold, int gems){
		Menu();
		Data.gold = gold;
		Data.gems = gems;
		buy = Find<BuyButton>();
	}

	static StoreButton Item(string name){
		return GameObject.Find(name).GetComponent<StoreButton>();
	}

	/// <summary>
	/// This is the state expected after the dialog closes: every store button is unlocked, the
	/// dialog and its buttons are off, and the shop panel and back button are on.
	/// </summary>
	void AssertStoreOpen(){
		Assert.All(UnityEngine.Object.FindObjectsOfType(typeof(StoreButton)), b => Assert.True(((StoreButton)b).isActive));
		Assert.False(buy.panel.enabled || buy.cancelButton.isEnabled || buy.buyButton.isEnabled);
		Assert.True(buy.shopPanel.enabled && buy.backButton.isEnabled);
	}

	/// <summary>
	/// Checks both that Buy can be clicked and that its button colour state matches.
	/// </summary>
	void AssertBuy(bool enabled){
		Assert.Equal(enabled, buy.buyButton.isEnabled);
		Assert.Equal(enabled ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, buy.buyButton.state);
	}

	[Fact]
	public void PickingAnItemFillsAndOpensTheBuyDialog(){
		Store(100, 0);
		StoreButton shotgun = Item("Shotgun");
		Program.Click("Shotgun", "buttonPress");
		Assert.True(shotgun.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(shotgun.weaponTitle, buy.weaponHeader.text);
		Assert.Equal(shotgun.description, buy.desc.text);
		Assert.Same(shotgun.icon, buy.weaponIcon.mainTexture);
		Assert.Same(shotgun.priceIcon, buy.priceImageIcon.mainTexture);
		Assert.Equal(shotgun.gold.ToString(), buy.cost.text);
		Assert.All(UnityEngine.Object.FindObjectsOfType(typeof(StoreButton)), b => Assert.False(((StoreButton)b).isActive));
		Assert.True(buy.panel.enabled && buy.cancelButton.isEnabled);
		Assert.False(buy.shopPanel.enabled || buy.backButton.isEnabled);
		AssertBuy(true);
		// a locked store button does nothing
		Program.Click("AK47", "buttonPress");
		Assert.Equal(shotgun.weaponTitle, buy.weaponHeader.text);
	}

	[Fact]
	public void BuyIsDisabledWithoutTheGemsOrTheGoldOrWhenTheWeaponIsOwned(){
		// With no gold and 9 gems, the AK47 shows its gem price and cannot be bought, and the
		// Shotgun cannot be paid for. Once the player has 100 gold and already owns the Shotgun,
		// Buy stays disabled.
		Store(0, 9);
		Program.Click("AK47", "buttonPress");
		Assert.Equal(Item("AK47").gems.ToString(), buy.cost.text);
		AssertBuy(false);
		Program.Click("Cancel", "buttonPress");
		Program.Click("Shotgun", "buttonPress");
		AssertBuy(false);
		Program.Click("Cancel", "buttonPress");
		Data.gold = 100;
		Data.purchasedWeapons.Add("2_12GaugeShotgun", true);
		Program.Click("Shotgun", "buttonPress");
		AssertBuy(false);
	}

	[Fact]
	public void BuyTakesThePriceAddsTheWeaponSavesAndClosesTheDialog(){
		// 150 gold less the Shotgun's price must leave 50.
		Store(150, 0);
		Program.Click("Shotgun", "buttonPress");
		Program.Click("Buy", "buttonPress");
		Assert.Equal(50, Data.gold);
		Assert.True(Data.purchasedWeapons.ContainsKey("2_12GaugeShotgun"));
		Assert.True(SaveLoad.Load().loadout.ContainsKey("2_12GaugeShotgun"));
		AssertStoreOpen();
	}

	[Fact]
	public void AGemPackGivesOneGem(){
		Store(50, 0);
		// The pack costs all 50 gold, adds one gem and adds no loadout entry.
		Program.Click("GemPack", "buttonPress");
		Program.Click("Buy", "buttonPress");
		Assert.Equal(0, Data.gold);
		Assert.Equal(1, SaveLoad.Load().gems);
		Assert.Single(Data.loadout);
	}

	[Fact]
	public void CancelClosesTheDialogAndTakesNothing(){
		Store(100, 0);
		Program.Click("Shotgun", "buttonPress");
		Program.Click("Cancel", "buttonPress");
		Assert.Equal(100, Data.gold);
		AssertStoreOpen();
	}
}
