using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the player runs it, started through the start's own prefabs, with its PlayerPrefs in a file of the test's own.
public sealed class Game
{
	public readonly string PrefsPath;
	public readonly StringWriter Output = new StringWriter();
	public readonly StringWriter Errors = new StringWriter();

	public Game(string prefsPath = null)
	{
		// Set before the game starts so it reads and writes only this test's file. Output is
		// captured before the start so its first lines are kept.
		PrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "brainlab-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("BRAINLAB_PREFS", PrefsPath);
		Console.SetOut(Output);
		Console.SetError(Errors);
		BrainLab.Start();
	}

	// A level opened from the main screen in training: Training, the lab (Lab 2 behind its first-click window, closed at its top right), the level's button.
	public static Game Training(int lab, string button)
	{
		Game game = new Game();
		game.Wait(1);
		game.Tap("trainingUnpressed", 2);
		if (lab == 2)
		{
			game.Tap("Lab2Unpressed", 1);
			float[] window = game.Image("likeItWindow");
			// Rects count from the bottom-left, so this clicks 25 px inside the window's top-right
			// corner.
			game.Click(window[0] + window[2] - 25, window[1] + window[3] - 25);
			game.Wait(1);
		}
		game.Tap("Lab" + lab + "Unpressed", 2);
		game.Tap(button, 4);
		return game;
	}

	public string Screen() { return Player.Screen(); }

	public void Wait(float seconds) { Player.Wait(seconds); }

	// Runs the game until the screen shows the text, for at most the given seconds.
	public void WaitFor(string text, float seconds = 70)
	{
		// Polls every 0.1 s. The closing assert reports the screen if the text never came.
		for (; seconds > 0 && !Screen().Contains(text); seconds -= 0.1f) Wait(0.1f);
		Assert.Contains(text, Screen());
	}

	public void Click(float x, float y) { Player.Click(x, y); }

	public void Tap(string image, float thenWait = 0)
	{
		Assert.True(Player.Tap(image), "no image " + image + " is shown:\n" + Screen());
		Wait(thenWait);
	}

	// The rectangle of the shown image: x, y, width, height from the bottom-left.
	public float[] Image(string name)
	{
		string line = Screen().Split('\n').FirstOrDefault(l => l.StartsWith("image " + name + " "));
		Assert.True(line != null, "no image " + name + " is shown:\n" + Screen());
		return Rect(line);
	}

	// The rectangle at the end of an image line of the screen.
	public static float[] Rect(string line) { return line.Split(' ').Skip(2).Select(float.Parse).ToArray(); }

	// Types on the calculator's keypad: 1-2-3 on the top row, clear (C) bottom left, 0 bottom right, inside its 50/25/185 px margins.
	public void Type(string keys, float pause)
	{
		float[] calc = Image("calculatorTexture");
		// Maps keys to positions 1-12, row by row from the top: C is 10 and 0 is 12.
		foreach (int n in keys.Select(k => k == 'C' ? 10 : k == '0' ? 12 : k - '0'))
		{
			// Key 5 is column 1, row 1: x = (50 + 1.5*742/3)/842 of the width, and y = (25 +
			// 2.5*517/4)/727 of the height. The row is integer-divided and flipped because y
			// counts up.
			Click(calc[0] + calc[2] * (50 + ((n - 1) % 3 + 0.5f) * 742 / 3) / 842, calc[1] + calc[3] * (25 + (3.5f - (n - 1) / 3) * 517 / 4) / 727);
			Wait(pause);
		}
	}

	// Waits out the level's clock: the final results then show this run's total first.
	public void AssertFinalWatts(int expected)
	{
		WaitFor("Final Results");
		// Lets the results labels draw before the first two are read in screen order.
		Wait(0.5f);
		Assert.Equal(new[] { "Final Results", expected + " Watts" }, Labels().Take(2));
	}

	public string[] Labels() { return Screen().Split('\n').Where(l => l.StartsWith("label ")).Select(l => l.Split('"')[1]).ToArray(); }

	public string Level() { return Screen().Split('\n')[0].Substring("level ".Length); }
}
