using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Lab2Lev3Tests
{
	// Training, Lab 2, Calculation: remove the odd weight (right) or another one (wrong); the final results add up the watts.
	[Fact]
	public void RemovingTheOddWeightEarnsItsWattsAndAnotherBreaksTheRow()
	{
		Game game = Game.Training(2, "calculBtn");
		game.Tap("startUnpressed", 6);
		int expected = 0, row = 0;
		foreach (bool right in new[] { true, true, false, true, true, true })
		{
			string screen = game.Screen();
			// Each number label with the centre of its rectangle: x + width / 2 and y + height /
			// 2.
			var labels = Regex.Matches(screen, "label \"(\\d+)\" (\\S+) (\\S+) (\\S+) (\\S+)").Select(m => new { n = int.Parse(m.Groups[1].Value), x = float.Parse(m.Groups[2].Value) + float.Parse(m.Groups[4].Value) / 2, y = float.Parse(m.Groups[3].Value) + float.Parse(m.Groups[5].Value) / 2 }).ToList();
			var images = Regex.Matches(screen, "image (poid\\w+) (\\S+) (\\S+) (\\S+) (\\S+)").Select(m => new { name = m.Groups[1].Value, r = m.Groups.Values.Skip(2).Select(g => float.Parse(g.Value)).ToArray() }).ToList();
			// Single fails the test when a weight holds no number label or more than one.
			var weights = images.Select(i => new { i.name, n = labels.Single(l => l.x > i.r[0] && l.x < i.r[0] + i.r[2] && l.y > i.r[1] && l.y < i.r[1] + i.r[3]).n }).ToList();
			int total = weights.Single(w => w.name == "poidTotalTexture").n, sum = weights.Sum(w => w.n) - total;
			// Right: the weight whose removal leaves the others summing to the total. Wrong: the
			// first weight that does not.
			var pressed = weights.First(w => w.name != "poidTotalTexture" && (sum - w.n == total) == right);
			if (right)
				expected += 45 + 20 * (weights.Count - 4) + (++row == 3 ? 25 : row == 5 ? 50 : 0);
			else
				row = 0;
			// A second weight tapped while the answer shows is not removed: no other answer is checked, no other level made.
			game.Tap(pressed.name, 0.3f);
			game.Tap(weights.First(w => w.name != "poidTotalTexture" && w.name != pressed.name).name, 1.7f);
		}
		game.AssertFinalWatts(expected);
	}
}
