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

	public Game(string prefsPath = null)
	{
		PrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "brainlab-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("BRAINLAB_PREFS", PrefsPath);
		Console.SetOut(Output);
		BrainLab.Start();
	}

	public string Screen() { return Player.Screen(); }

	public void Wait(float seconds) { Player.Wait(seconds); }

	// Runs the game until the screen shows the text, for at most the given seconds.
	public void WaitFor(string text, float seconds = 70)
	{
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
		return line.Split(' ').Skip(2).Select(float.Parse).ToArray();
	}

	public string[] Labels() { return Screen().Split('\n').Where(l => l.StartsWith("label ")).Select(l => l.Split('"')[1]).ToArray(); }

	public string Level() { return Screen().Split('\n')[0].Substring("level ".Length); }
}
