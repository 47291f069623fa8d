/*
 * Checks main-screen settings and buttons: the music and sound toggles, which survive a new Game
 * on the same prefs file, the remove-ads purchase calls and exit.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainScreenTests
{
	static Game MainScreen(string prefs = null)
	{
		Game game = new Game(prefs);
		game.Wait(1);
		return game;
	}

	[Fact]
	public void TheMusicIconStopsAndRestartsTheMusicAndANewStartKeepsIt()
	{
		Game game = MainScreen();
		Assert.Contains("audio introMenuAudio", game.Screen());
		game.Tap("musicIcon", 0.5f);
		// Music off draws xImg over the icon at the same rectangle and removes every audio line.
		Assert.Equal(game.Image("musicIcon"), game.Image("xImg"));
		Assert.DoesNotContain("audio ", game.Screen());

		game = MainScreen(game.PrefsPath);
		Assert.Equal(game.Image("musicIcon"), game.Image("xImg"));
		Assert.DoesNotContain("audio ", game.Screen());
		game.Tap("musicIcon", 0.5f);
		Assert.DoesNotContain("xImg", game.Screen());
		// Turning music back on plays the loop track, not the intro.
		Assert.Contains("audio loopMenuAudio", game.Screen());
	}

	[Fact]
	public void WithTheSoundOffALevelPlaysNoSoundEffects()
	{
		Game game = MainScreen();
		game.Tap("soundIcon", 0.5f);
		Assert.Equal(game.Image("soundIcon"), game.Image("xImg"));
		game.Tap("trainingUnpressed", 2);
		game.Tap("Lab1Unpressed", 2);
		game.Tap("memoryBtn", 2);
		game.Tap("startUnpressed");
		game.WaitFor("label \"3\"");
		Assert.DoesNotContain("audio startBeepsAudio", game.Screen());
		game.WaitFor("TIME IS UP!");
		Assert.DoesNotContain("audio finishTimeAudio", game.Screen());
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilATestSetsThePurchase()
	{
		Game game = MainScreen();
		game.Tap("removeAds", 0.5f);
		Assert.Contains("Android: requestPurchaseFromUnity(no_ads)\n", game.Output.ToString());
		game.Tap("trainingUnpressed", 2);
		// Opening the lab menu ends the output with the same ad update call seen at start, then
		// the score submit.
		Assert.EndsWith("Android: updateAdFromUnity(true, 2)\nAndroid: submitScoreSLFromUnity(0)\n", game.Output.ToString());

		// Adding the purchase to Android.purchases makes going back request all purchases again.
		Android.purchases.Add("no_ads-0");
		game.Tap("backUnpressed", 2);
		Assert.Equal("MainScreen", game.Level());
		Assert.EndsWith("Android: requestAllPurchaseForUnity()\nAndroid: submitScoreSLFromUnity(0)\n", game.Output.ToString());
	}

	[Fact]
	public void ExitSavesTheDataAndQuits()
	{
		Game game = MainScreen();
		// No prefs file exists until exit writes one with loginCount=1.
		Assert.False(File.Exists(game.PrefsPath));
		game.Tap("exitUnpressed");
		Assert.True(Player.HasQuit);
		Assert.Contains("loginCount=1", File.ReadAllText(game.PrefsPath));
	}
}
