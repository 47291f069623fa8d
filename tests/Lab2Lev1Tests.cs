/*
 * Plays five rounds of the Lab 2 memory level in training by reading the lit bulbs off the screen
 * dump and pressing them back, adding up the watts each round should earn. It then presses a wrong
 * bulb and checks that the total stays and is the final score.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class Lab2Lev1Tests
{
	static readonly string[] Lit = { "redLight", "yellowLight", "greenLight", "pinkLight" };

	// Watches the lights flash the sequence: the rectangle of each bulb as it lights up, until 0.75 s pass without one.
	static List<float[]> WatchSequence(Game game)
	{
		List<float[]> sequence = new List<float[]>();
		bool wasLit = false;
		// quiet counts frames since the last bulb lit up, so the loop ends 45 frames (0.75 s at 60
		// per second) after the last onset; 600 frames cap the wait at 10 s.
		for (int quiet = 0, frames = 0; sequence.Count == 0 || quiet < 45; frames++)
		{
			Assert.True(frames < 600, "no sequence:\n" + game.Screen());
			game.Wait(1 / 60f);
			string line = game.Screen().Split('\n').FirstOrDefault(l => Lit.Any(n => l.StartsWith("image " + n + " ")));
			quiet = line != null && !wasLit ? 0 : quiet + 1;
			if (line != null && !wasLit) sequence.Add(Game.Rect(line));
			// A bulb that stays lit over several frames is added once, and the same bulb twice in
			// a row needs an unlit frame between.
			wasLit = line != null;
		}
		return sequence;
	}

	// Presses the bulb, then waits out its glow.
	static void Press(Game game, float[] r) { game.Click(r[0] + r[2] / 2, r[1] + r[3] / 2); game.Wait(0.3f); }

	[Fact]
	public void MemoryInTrainingEndsOnTheWattsThePlayedSequencesEarn()
	{
		Dictionary<int, int> pointsForLights = new Dictionary<int, int> { { 3, 40 }, { 4, 55 }, { 5, 75 } };
		Dictionary<int, int> bonusForRow = new Dictionary<int, int> { { 3, 25 }, { 5, 35 }, { 10, 50 }, { 15, 100 } };
		Game game = Game.Training(2, "memoryBtn");
		Assert.Equal("Lab2Lev1", game.Level());
		game.Tap("startUnpressed", 4);
		for (int frames = 0; !game.Labels().Contains("60"); frames++) { Assert.True(frames < 120, game.Screen()); game.Wait(1 / 60f); }
		int expected = 0;
		for (int row = 1; row <= 5; row++)
		{
			List<float[]> sequence = WatchSequence(game);
			foreach (float[] bulb in sequence) Press(game, bulb);
			// Row 3 with four lights adds 55 + 25; rows 10 and 15 are never reached in five
			// rounds.
			expected += pointsForLights[sequence.Count] + (bonusForRow.ContainsKey(row) ? bonusForRow[row] : 0);
			Assert.Contains(expected + " W", game.Labels());
		}
		float[] first = WatchSequence(game)[0];
		// Any light image not at the first bulb's position is a wrong press.
		Press(game, game.Screen().Split('\n').Where(l => l.StartsWith("image light")).Select(Game.Rect).First(r => r[0] != first[0] || r[1] != first[1]));
		game.Wait(1);
		Assert.Contains(expected + " W", game.Labels());
		game.AssertFinalWatts(expected);
	}
}
