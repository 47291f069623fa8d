/*
 * Checks what each main-screen way opens for a lab. Test mode goes straight to the lab's first
 * level, training to a per-level menu with high scores, and stats to the lab's statistics; Lab 2
 * first shows a one-time window.
 */
using System.IO;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartTestThenLab1OpensItsFirstLevelInTestMode()
	{
		Game game = new Game();
		game.Wait(1);
		game.Tap("startTestUnpressed", 2);
		game.Tap("Lab1Unpressed", 2);
		Assert.Equal("Lab1Lev1", game.Level());
		game.Image("startUnpressed");
	}

	[Fact]
	public void TrainingOpensTheLabsTrainingMenuWhoseButtonsOpenItsLevels()
	{
		string prefs = Path.GetTempFileName();
		// A stored Lab1Lev2 best of 42 shows on the second label, the logic level's.
		File.WriteAllText(prefs, "highestAllTimeLab1Lev2Score=42\n");
		Game game = new Game(prefs);
		game.Wait(1);
		game.Tap("trainingUnpressed", 2);
		game.Tap("Lab1Unpressed", 2);
		Assert.Equal("Training", game.Level());
		foreach (string button in new[] { "memoryBtn", "logicBtn", "calculBtn", "visualBtn", "backBtn" })
			game.Image(button);
		Assert.Equal(new[] { "High Score : 0 W", "High Score : 42 W", "High Score : 0 W", "High Score : 0 W" }, game.Labels());
		game.Tap("calculBtn", 2);
		Assert.Equal("Lab1Lev3", game.Level());
	}

	[Fact]
	public void StatsShowTheSelectedLabsStatistics()
	{
		string prefs = Path.GetTempFileName();
		// hasClickedLab2=1 skips the window Lab 2 shows on first tap; the Lab 1 score does not
		// appear for Lab 2.
		File.WriteAllText(prefs, "highestLab2Score=300\nnumberOfGamesPlayedLab2=4\navgScorePerRunLab2=250\nhighestAllTimeLab2Lev3Score=90\nhasClickedLab2=1\nhighestLab1Score=7\n");
		Game game = new Game(prefs);
		game.Wait(1);
		game.Tap("statsUnpressed", 2);
		game.Tap("Lab2Unpressed", 2);
		Assert.Equal("Statistics", game.Level());
		game.Image("statsMainImg");
		// Best, games played and average come first, then the four level bests, with Lev3 holding
		// 90.
		Assert.Equal(new[] { "300 W", "4", "250 W", "0 W", "0 W", "90 W", "0 W" }, game.Labels());
		game.Tap("leaderboardUnpressed", 0.5f);
		game.Tap("shareUnpressed", 0.5f);
		Assert.Contains("Android: loadScoreloopEntryFromUnity()\n", game.Output.ToString());
		Assert.Contains("Android: SLSocialPostingFromUnity()\n", game.Output.ToString());
		game.Tap("backUnpressed", 2);
		Assert.Equal("LabMenu", game.Level());
	}

	[Fact]
	public void TheFirstTapOnLab2ShowsTheLikeItWindowOnce()
	{
		Game game = new Game();
		game.Wait(1);
		game.Tap("trainingUnpressed", 2);
		game.Tap("Lab2Unpressed", 1);
		Assert.Equal("LabMenu", game.Level());
		float[] window = game.Image("likeItWindow");
		// The window is in front: a tap in it over the Lab 2 button opens nothing.
		game.Tap("Lab2Unpressed", 2);
		Assert.Equal("LabMenu", game.Level());
		game.Image("likeItWindow");
		// A click 100 units inside the window's corner closes it and opens an external page.
		game.Click(window[0] + 100, window[1] + 100);
		game.Wait(1);
		Assert.DoesNotContain("likeItWindow", game.Screen());
		Assert.Contains("Application.OpenURL http://www.social.example/studio-page", game.Output.ToString());
		game.Tap("Lab2Unpressed", 2);
		Assert.Equal("Training", game.Level());
		// The flag is saved, so the window is not shown again.
		Assert.Contains("hasClickedLab2=1", File.ReadAllText(game.PrefsPath));
	}
}
