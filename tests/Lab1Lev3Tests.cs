/*
 * Plays the calculation level in training, answering one of the two shown sums each turn. It types
 * a wrong answer on turn three and clears one digit once, then checks the running watts each turn
 * and on the final results.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Lab1Lev3Tests
{
	/// <summary>
	/// The groups hold the left number, the sign and the right number; division is whole-number.
	/// </summary>
	static int Answer(Match m)
	{
		int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[3].Value);
		switch (m.Groups[2].Value) { case "+": return a + b; case "-": return a - b; case "x": return a * b; default: return a / b; }
	}

	[Fact]
	public void CalculationInTrainingEndsOnTheWattsThePlayedAnswersEarn()
	{
		Game game = Game.Training(1, "calculBtn");
		Assert.Equal("Lab1Lev3", game.Level());
		game.Tap("startUnpressed", 5.5f);
		int rights = 0, wrongs = 0, row = 0, expected = 0;
		bool cleared = false;
		// Goes on past three turns until a clear has been typed and five answers were right.
		for (int turn = 0; turn < 3 || !cleared || rights < 5; turn++)
		{
			int[] answers = game.Labels().Select(l => Regex.Match(l, @"^(\d+) ([-+x/]) (\d+)$")).Where(m => m.Success).Select(Answer).ToArray();
			Assert.True(answers.Length == 2 && turn < 30, game.Screen());
			// Typed digit by digit, a number is judged as soon as it equals an answer: avoid numbers that begin with another answer.
			Func<int, bool> safe = n => !answers.Any(a => a != n && n.ToString().StartsWith(a.ToString()));
			if (turn == 2)
			{
				// The smallest number with the largest answer's digit count that is neither an
				// answer nor an answer's prefix.
				string wrong = Enumerable.Range(1, 99).First(n => n.ToString().Length == answers.Max().ToString().Length && !answers.Contains(n) && safe(n)).ToString();
				game.Type(wrong, 0.3f);
				wrongs++;
				row = 0;
			}
			else
			{
				// Until the clear is done, an answer above 9 comes first, so that its first digit
				// can be typed and cleared.
				int answer = answers.Where(a => safe(a)).OrderBy(a => !cleared && a > 9 ? 0 : 1).First();
				if (!cleared && answer > 9) { game.Type(answer.ToString().Substring(0, 1) + "C", 0.3f); cleared = true; }
				game.Type(answer.ToString(), 0.3f);
				int lead = rights - wrongs;
				row++;
				// Example: after two rights and the wrong turn, lead is 1 and earns 10; the third
				// right after the wrong turn adds 25.
				expected += (lead < 4 ? 10 : lead < 10 ? 20 : 35) + (row == 3 ? 25 : row == 5 ? 35 : row == 10 ? 50 : row == 15 ? 100 : 0);
				rights++;
			}
			game.Wait(1);
			Assert.Contains(expected + " W", game.Labels());
		}
		game.AssertFinalWatts(expected);
	}
}
