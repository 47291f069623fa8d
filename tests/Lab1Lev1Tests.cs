/*
 * Plays the memory level in training for three rounds. It clicks every shown image in rounds one
 * and two, then an empty cell in round three, and checks the running watts after each round and on
 * the final results.
 */
using System.Linq;
using Xunit;

public class Lab1Lev1Tests
{
	[Fact]
	public void MemoryInTrainingEndsOnTheWattsTheFoundPatternsEarn()
	{
		string[] grids = { "grid3x3", "grid3x4", "grid4x4", "grid4x5", "grid5x5" };
		Game game = Game.Training(1, "memoryBtn");
		Assert.Equal("Lab1Lev1", game.Level());
		game.Tap("startUnpressed", 4.5f);
		int expected = 0;
		for (int round = 1; round <= 3; round++)
		{
			// Waits one frame at a time, for at most 300 frames, until the round's prompt shows.
			for (int frames = 0; !game.Labels().Contains("Tap To Start"); frames++) { Assert.True(frames < 300, game.Screen()); game.Wait(1 / 60f); }
			string[] lines = game.Screen().Split('\n');
			// In lines such as "image img3 ...", index 9 holds the image's digit and index 10 the
			// space after it.
			float[][] shown = lines.Where(l => l.StartsWith("image img") && "12345".Contains(l[9]) && l[10] == ' ').Select(Game.Rect).ToArray();
			string gridLine = lines.First(l => l.StartsWith("image grid"));
			// The index runs from 0 for 3x3 to 4 for 5x5, so a 3x4 grid with 3 images earns 3*4 +
			// 1*6 = 18 W.
			int grid = System.Array.IndexOf(grids, gridLine.Split(' ')[1]);
			float[] g = Game.Rect(gridLine);
			game.Wait(2.2f);
			if (round < 3)
			{
				foreach (float[] r in shown) { game.Click(r[0] + r[2] / 2, r[1] + r[3] / 2); game.Wait(0.1f); }
				// A found pattern earns 4 W an image and 6 W a grid size above 3x3 (no row bonus before 3 in a row).
				expected += shown.Length * 4 + grid * 6;
			}
			else
			{
				// A cell that held no image: the round is wrong and earns nothing.
				int columns = gridLine[12] - '0', rows = gridLine[10] - '0';
				// Takes the cell centres row by row and clicks the first one that lies inside no
				// shown image.
				float[] empty = Enumerable.Range(0, columns * rows)
					.Select(c => new[] { g[0] + g[2] * (c % columns + 0.5f) / columns, g[1] + g[3] * (c / columns + 0.5f) / rows })
					.First(p => !shown.Any(r => p[0] >= r[0] && p[0] < r[0] + r[2] && p[1] >= r[1] && p[1] < r[1] + r[3]));
				game.Click(empty[0], empty[1]);
				game.Wait(0.3f);
				Assert.Contains(game.Screen().Split('\n'), l => l.StartsWith("image imgX "));
			}
			game.Wait(1.5f);
			Assert.Contains(expected + " W", game.Labels());
		}
		game.AssertFinalWatts(expected);
	}
}
