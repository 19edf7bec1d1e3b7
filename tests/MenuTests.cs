/*
 * Drives the main menu through clicks and frames and checks what it shows and saves. It covers the
 * currency, level and experience labels, the free gold and gems buttons, the loading sequence that
 * replaces the menu with the game, and quitting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void TheMenuShowsGoldGemsLevelAndExperience(){
		Menu();
		Data.gold = 5;
		Data.gems = 3;
		Data.level = 2;
		Data.curExperience = 50;
		Frame();
		MainMenu menu = Find<MainMenu>();
		Assert.Equal("5", menu.gold.text);
		Assert.Equal("3", menu.gems.text);
		Assert.Equal("2", menu.level.text);
		// At level 2, 50 experience is expected to fill a quarter of the bar.
		Assert.Equal(.25f, menu.experienceFill.fillAmount);
	}

	[Fact]
	public void FreeGoldAndGemsAreSaved(){
		Menu();
		Program.Click("MainMenu", "giveGold");
		Program.Click("MainMenu", "giveGems");
		Assert.Equal(100, SaveLoad.Load().gold);
		Assert.Equal(10, SaveLoad.Load().gems);
	}

	[Fact]
	public void PlayShowsTheLoadingThenTheGameAndDropsTheMenu(){
		Menu();
		MainMenu menu = Find<MainMenu>();
		Program.Click("MainMenu", "play");
		Assert.False(menu.mainPanel.enabled || menu.shopPanel.enabled || menu.playButton.isEnabled);
		Assert.True(menu.loadingPanel.enabled);
		List<string> shown = new List<string>();
		// The labels are sampled after each frame until the game scene's WaveSpawner exists, so
		// the list holds one entry per loading step.
		while(Find<WaveSpawner>() == null){
			Frame();
			shown.Add(menu.loadingPercentLabel.text + " " + menu.loadingTextLabel.text);
		}
		Assert.Equal(new[] { "0% ", "25% Reataching gibs...", "50% Preparing fatalities...", "75% Picking up shell casings.." }, shown);
		Program.Wait(1.1f);
		// Unity's == reports a destroyed object as null, so this checks that the menu is gone
		// while DataPersistence stays.
		Assert.True(menu == null);
		Assert.NotNull(Find<DataPersistence>());
	}

	[Fact]
	public void QuitEndsTheRun(){
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Menu();
		Program.Click("MainMenu", "quitGame");
		// Unsubscribing keeps the static event from holding this handler into later tests.
		Application.quitting -= quitting;
		Assert.True(quit);
	}
}
