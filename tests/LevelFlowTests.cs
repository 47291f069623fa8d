/*
 * Drives Lab 1 through its menus from the main screen. One right memory round earns 12 W, and the
 * tests follow that score to the score screen, the final results and, by reopening a Game on the
 * same prefs file, the stored statistics and high score. OpenLab1 and PlayAMemoryRoundRight set up
 * each test; Clock reads the timer for the quit-dialog test.
 */
using System.IO;
using System.Linq;
using Xunit;

public class LevelFlowTests
{
	static Game OpenLab1(string way, string prefs = null)
	{
		Game game = new Game(prefs);
		game.Wait(1);
		game.Tap(way, 2);
		game.Tap("Lab1Unpressed", 2);
		return game;
	}

	// Starts the memory level and finds the three images of its first 3x3 grid: a right round earns 3 * 4 points.
	static void PlayAMemoryRoundRight(Game game)
	{
		game.Tap("startUnpressed", 5);
		game.WaitFor("image img");
		game.Wait(0.5f);
		// Each image line is split after its name into x, y, width and height; the click goes to
		// the centre.
		float[][] cells = game.Screen().Split('\n').Where(l => l.StartsWith("image img")).Select(l => l.Split(' ').Skip(2).Select(float.Parse).ToArray()).ToArray();
		Assert.Equal(3, cells.Length);
		foreach (float[] c in cells) game.Click(c[0] + c[2] / 2, c[1] + c[3] / 2);
	}

	[Fact]
	public void ALevelEndsOnItsScoreScreenWithItsPoints()
	{
		Game game = OpenLab1("startTestUnpressed");
		PlayAMemoryRoundRight(game);
		game.WaitFor("image nextButtonUnpressed");
		game.Wait(0.5f);
		game.Image("totalImg");
		game.Image("resultsImg");
		string[] scoreScreen = game.Labels();
		// Only the memory level was played, so its 12 W is the total and the other levels read 0
		// W.
		Assert.Equal(new[] { "Memory", "1", "0", "0", "+", "+", "+", "12", "0", "0", "12 W", "0 W", "0 W", "0 W", "12 W" }, scoreScreen);
		game.Tap("quitButtonUnpressed", 1);
		// While the quit dialog is open no labels are drawn; No brings the same score screen back.
		Assert.Empty(game.Labels());
		game.Tap("QuitNoUnpressed", 1);
		Assert.Equal(scoreScreen, game.Labels());
	}

	[Fact]
	public void ATestRunGoesThroughTheFourLevelsToTheFinalResultsAndIsKept()
	{
		Game game = OpenLab1("startTestUnpressed");
		PlayAMemoryRoundRight(game);
		foreach (string level in new[] { "Lab1Lev2", "Lab1Lev3", "Lab1Lev4" })
		{
			game.WaitFor("image nextButtonUnpressed");
			game.Tap("nextButtonUnpressed", 2);
			Assert.Equal(level, game.Level());
			// Start is tapped but nothing is played, so these levels add no watts.
			game.Tap("startUnpressed");
		}
		game.WaitFor("image nextButtonUnpressed");
		game.Wait(0.5f);
		Assert.Contains("12 W", game.Labels());
		game.Tap("nextButtonUnpressed", 1);
		Assert.Equal("Lab1Lev4", game.Level());
		Assert.Equal(new[] { "Final Results", "12 Watts", "0 Watts" }, game.Labels());
		game.Image("textBubble1");
		game.Tap("shareBtn", 0.5f);
		Assert.Contains("Android: SLSocialPostingFromUnity()", game.Output.ToString());
		game.Tap("nextBtn", 2);
		Assert.Equal("MainScreen", game.Level());

		// Passing PrefsPath makes the new Game read what the run saved.
		game = OpenLab1("statsUnpressed", game.PrefsPath);
		Assert.Equal(new[] { "12 W", "1", "12 W", "12 W", "0 W", "0 W", "0 W" }, game.Labels());
	}

	[Fact]
	public void TrainingEndsOnTheFinalResultsAndTheBestScoreIsShownAfterANewStart()
	{
		Game game = OpenLab1("trainingUnpressed");
		game.Tap("memoryBtn", 2);
		PlayAMemoryRoundRight(game);
		game.WaitFor("Final Results");
		game.Wait(0.5f);
		Assert.Equal(new[] { "Final Results", "12 Watts", "0 Watts" }, game.Labels());
		game.Tap("nextBtn", 2);
		Assert.Equal("MainScreen", game.Level());

		game = OpenLab1("trainingUnpressed", game.PrefsPath);
		Assert.Equal("High Score : 12 W", game.Labels()[0]);
	}

	// The seconds left: the label drawn on the clock.
	static int Clock(Game game)
	{
		string[] screen = game.Screen().Split('\n');
		// The label follows the clockImg texture line, and its text is that line's first quoted
		// field.
		return int.Parse(screen[System.Array.FindIndex(screen, l => l.StartsWith("texture \"clockImg\"")) + 1].Split('"')[1]);
	}

	[Fact]
	public void TheQuitDialogFreezesTheLevelNoResumesItAndYesGoesToTheMainScreen()
	{
		Game game = OpenLab1("trainingUnpressed");
		game.Tap("memoryBtn", 2);
		game.Tap("startUnpressed", 10);
		game.Tap("closeButton", 1);
		foreach (string image in new[] { "QuitDialog", "QuitYesUnpressed", "QuitNoUnpressed" })
			game.Image(image);
		int clock = Clock(game);
		game.Wait(5);
		// Five seconds pass with the dialog open and the clock does not change.
		Assert.Equal(clock, Clock(game));
		game.Tap("QuitNoUnpressed", 0.5f);
		Assert.DoesNotContain("QuitDialog", game.Screen());
		Assert.Equal(clock, Clock(game));
		game.Wait(2);
		Assert.Equal(clock - 2, Clock(game));
		game.Tap("closeButton", 1);
		game.Tap("QuitYesUnpressed", 2);
		Assert.Equal("MainScreen", game.Level());
	}
}
