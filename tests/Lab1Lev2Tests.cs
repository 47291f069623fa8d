using System;
using System.Linq;
using Xunit;

public class Lab1Lev2Tests
{
	[Fact]
	public void LogicInTrainingEndsOnTheWattsTheCountedPilesEarn()
	{
		Game game = new Game();
		game.Wait(1);
		game.Tap("trainingUnpressed", 2);
		game.Tap("Lab1Unpressed", 2);
		game.Tap("logicBtn", 3);
		Assert.Equal("Lab1Lev2", game.Level());
		game.Tap("startUnpressed", 4.7f);
		// The keypad: 1-2-3 on the top row, clear (C) bottom left, 0 bottom right, inside the calculator's 50/25/185 px margins.
		Action<string> type = keys =>
		{
			float[] calc = game.Image("calculatorTexture");
			foreach (int n in keys.Select(k => k == 'C' ? 10 : k == '0' ? 12 : k - '0'))
			{
				game.Click(calc[0] + calc[2] * (50 + ((n - 1) % 3 + 0.5f) * 742 / 3) / 842, calc[1] + calc[3] * (25 + (3.5f - (n - 1) / 3) * 517 / 4) / 727);
				game.Wait(0.1f);
			}
		};
		int expected = 0;
		for (int pile = 1; pile <= 3; pile++)
		{
			game.Wait(1.5f);
			int cubes = game.Screen().Split('\n').Count(l => l.StartsWith("image cube"));
			Assert.True(cubes > 0, game.Screen());
			if (pile == 2) type("C");
			if (pile < 3)
			{
				type(cubes.ToString());
				Assert.Contains(cubes.ToString(), game.Labels());
				// A right count earns 15 W under 6 cubes, 35 under 10, 55 under 18, else 70 (no row bonus before 3 in a row).
				expected += cubes < 6 ? 15 : cubes < 10 ? 35 : cubes < 18 ? 55 : 70;
			}
			else
			{
				type(new string(cubes.ToString()[0] == '9' ? '8' : '9', cubes.ToString().Length));
				game.Wait(0.2f);
				Assert.Contains(game.Screen().Split('\n'), l => l.StartsWith("image imgX "));
			}
			game.Wait(0.5f);
			Assert.Contains(expected + " W", game.Labels());
		}
		game.Wait(60);
		string[] labels = game.Labels();
		Assert.Contains("Final Results", labels);
		Assert.Equal(expected + " Watts", labels.First(l => l.EndsWith(" Watts")));
	}
}
