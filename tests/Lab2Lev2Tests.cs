/*
 * Answers five picture comparisons in Lab 2 logic training, four right and one wrong, and checks
 * the running and final watts.
 */
using System.Linq;
using Xunit;

public class Lab2Lev2Tests
{
	[Fact]
	public void LogicInTrainingEndsOnTheWattsTheComparisonsEarn()
	{
		Game game = Game.Training(2, "logicBtn");
		Assert.Equal("Lab2Lev2", game.Level());
		game.Tap("startUnpressed", 4);
		for (int frames = 0; !game.Labels().Contains("60"); frames++) { Assert.True(frames < 120, game.Screen()); game.Wait(1 / 60f); }
		game.Wait(0.1f);
		int expected = 0, row = 0;
		foreach (bool right in new[] { true, true, true, false, true })
		{
			// The two pictures, left then right: dice1Text..dice6Text (15 W each answer) or logic1Text..logic6Text (20 W).
			string[] pictures = game.Screen().Split('\n').Where(l => l.StartsWith("image dice") || l.StartsWith("image logic"))
				.OrderBy(l => float.Parse(l.Split(' ')[2])).Select(l => l.Split(' ')[1]).ToArray();
			Assert.Equal(2, pictures.Length);
			// The digit before "Text" is compared as a char, so '2' < '5' orders as the numbers
			// do.
			int first = pictures[0][pictures[0].Length - 5], second = pictures[1][pictures[1].Length - 5];
			string answer = first < second ? "smallerText" : first > second ? "greaterText" : "equalText";
			// A wrong answer is equal unless equal is right, then smaller, so it never matches.
			if (!right) answer = answer == "equalText" ? "smallerText" : "equalText";
			game.Tap(answer, 0.8f);
			row = right ? row + 1 : 0;
			// The third right in a row adds 7; the miss resets row, so the last answer counts as
			// row 1.
			if (right) expected += (pictures[0].StartsWith("dice") ? 15 : 20) + (row == 3 ? 7 : 0);
			Assert.Contains(expected + " W", game.Labels());
		}
		game.AssertFinalWatts(expected);
	}
}
