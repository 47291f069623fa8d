using System.Linq;
using Xunit;

public class Lab1Lev2Tests
{
	[Fact]
	public void LogicInTrainingEndsOnTheWattsTheCountedPilesEarn()
	{
		Game game = Game.Training(1, "logicBtn");
		Assert.Equal("Lab1Lev2", game.Level());
		game.Tap("startUnpressed", 4.7f);
		int expected = 0;
		for (int pile = 1; pile <= 3; pile++)
		{
			game.Wait(1.5f);
			// Cubes are counted once they have had 1.5 s to appear.
			int cubes = game.Screen().Split('\n').Count(l => l.StartsWith("image cube"));
			Assert.True(cubes > 0, game.Screen());
			if (pile == 2)
			{
				// A clear checks no answer: it neither throws nor counts the pile as wrong.
				game.Type("C", 0.5f);
				Assert.Equal("", game.Errors.ToString());
			}
			if (pile < 3)
			{
				game.Type(cubes.ToString(), 0.1f);
				Assert.Contains(cubes.ToString(), game.Labels());
				// A right count earns 15 W under 6 cubes, 35 under 10, 55 under 18, else 70 (no row bonus before 3 in a row).
				expected += cubes < 6 ? 15 : cubes < 10 ? 35 : cubes < 18 ? 55 : 70;
			}
			else
			{
				// Gives a wrong answer of the same length: all 9s, or all 8s when the count starts
				// with 9. For example, 12 gives "99" and 9 gives "8".
				game.Type(new string(cubes.ToString()[0] == '9' ? '8' : '9', cubes.ToString().Length), 0.1f);
				game.Wait(0.2f);
				Assert.Contains(game.Screen().Split('\n'), l => l.StartsWith("image imgX "));
			}
			game.Wait(0.5f);
			Assert.Contains(expected + " W", game.Labels());
		}
		game.AssertFinalWatts(expected);
	}
}
