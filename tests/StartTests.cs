/*
 * Checks the first screen after start and the lab menu that Training opens, where a fresh Game
 * shows every high score as 0 W.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void TheGameStartsOnItsMainScreen()
	{
		Game game = new Game();
		game.Wait(1);
		string screen = game.Screen();
		// The screen dump begins with the current level's name.
		Assert.StartsWith("level MainScreen\n", screen);
		foreach (string image in new[] { "BrainLabTitle", "startTestUnpressed", "trainingUnpressed", "statsUnpressed", "exitUnpressed", "twitterIcon", "facebookIcon", "scoreloop", "musicIcon", "soundIcon", "removeAds", "heyzapCheckin" })
			Assert.Contains("image " + image + " ", screen);
		string calls = game.Output.ToString();
		// Startup makes these Android calls, logged to Output.
		Assert.Contains("Android: tapjoyCallFromUnity()", calls);
		Assert.Contains("Android: requestAllPurchaseForUnity()", calls);
		Assert.Contains("Android: updateAdFromUnity(true, 2)", calls);
	}

	[Fact]
	public void ATapOnTrainingOpensTheLabMenu()
	{
		Game game = new Game();
		game.Wait(1);
		game.Tap("trainingUnpressed", 2);
		Assert.Equal("LabMenu", game.Level());
		foreach (string image in new[] { "Lab1Unpressed", "Lab2Unpressed", "backUnpressed" })
			game.Image(image);
		// There is one high-score label per lab.
		Assert.Equal(new[] { "High Score : 0 W", "High Score : 0 W" }, game.Labels());
	}
}
