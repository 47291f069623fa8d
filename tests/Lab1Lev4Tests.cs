using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Lab1Lev4Tests
{
	// The shown bubbles in ascending order of their numbers: the number and the centre of the bubble image that holds its label.
	static List<float[]> Bubbles(Game game)
	{
		string[] lines = game.Screen().Split('\n');
		List<float[]> images = lines.Where(l => l.StartsWith("image bubble")).Select(Game.Rect).ToList();
		List<float[]> bubbles = new List<float[]>();
		// Only whole-integer labels count. A label outside every bubble image is dropped.
		foreach (Match m in lines.Select(l => Regex.Match(l, "^label \"(-?\\d+)\" (\\S+) (\\S+) (\\S+) (\\S+)$")).Where(m => m.Success))
		{
			float x = float.Parse(m.Groups[2].Value) + float.Parse(m.Groups[4].Value) / 2, y = float.Parse(m.Groups[3].Value) + float.Parse(m.Groups[5].Value) / 2;
			float[] image = images.FirstOrDefault(r => x >= r[0] && x < r[0] + r[2] && y >= r[1] && y < r[1] + r[3]);
			if (image != null) bubbles.Add(new[] { float.Parse(m.Groups[1].Value), image[0] + image[2] / 2, image[1] + image[3] / 2 });
		}
		return bubbles.OrderBy(b => b[0]).ToList();
	}

	[Fact]
	public void VisualInTrainingEndsOnTheWattsThePlayedBubblesEarn()
	{
		Game game = Game.Training(1, "visualBtn");
		Assert.Equal("Lab1Lev4", game.Level());
		game.Tap("startUnpressed", 5.5f);
		int completed = 0, failed = 0, row = 0, expected = 0;
		foreach (bool wrong in new[] { false, false, true, false, false, false })
		{
			List<float[]> bubbles = Bubbles(game);
			Assert.True(bubbles.Count >= 3, game.Screen());
			// Each bubble pressed in order earns the round's points shared among its bubbles, rounded up; a cleared round adds the row bonus.
			int lead = completed - failed, points = ((lead > 8 ? 60 : lead > 5 ? 45 : lead > 2 ? 35 : 15) + bubbles.Count - 1) / bubbles.Count;
			for (int i = 0; i < bubbles.Count; i++)
			{
				// In a wrong round the second press goes to the third bubble and stops. Only the
				// first bubble has earned its points.
				float[] bubble = bubbles[wrong && i == 1 ? 2 : i];
				game.Click(bubble[1], bubble[2]);
				game.Wait(0.1f);
				if (wrong && i == 1) break;
				expected += points;
			}
			if (wrong) { failed++; row = 0; }
			else { completed++; row++; expected += row == 3 ? 50 : row == 5 ? 75 : row == 10 ? 100 : row == 15 ? 150 : 0; }
			// Checked before the pause, while the round's total still shows.
			Assert.Contains(expected + " W", game.Labels());
			game.Wait(1.5f);
		}
		game.AssertFinalWatts(expected);
	}
}
