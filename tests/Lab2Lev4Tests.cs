using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class Lab2Lev4Tests
{
	// Training, Lab 2, Visual: press the hanging picture shown on a screen (right) or another one (wrong); the final results add up the watts.
	[Fact]
	public void PressingTheMatchingPictureEarnsItsWattsAndAnotherBreaksTheRow()
	{
		Game game = Game.Training(2, "visualBtn");
		game.Tap("startUnpressed", 6);
		int expected = 0, row = 0;
		foreach (bool right in new[] { true, true, false, true, true, true })
		{
			string screen = game.Screen();
			var screens = Regex.Matches(screen, "image cpuImg(\\d+)Text").Select(m => m.Groups[1].Value).ToList();
			// Right: the first hanging picture whose number is on a screen. Wrong: the first one
			// on no screen.
			string pressed = Regex.Matches(screen, "image cordeImg(\\d+)Text").Select(m => m.Groups[1].Value).First(n => screens.Contains(n) == right);
			if (right)
				expected += new[] { 0, 7, 15, 25 }[screens.Count] + (++row == 3 ? 7 : row == 5 ? 15 : 0);
			else
				row = 0;
			game.Tap("cordeImg" + pressed + "Text", 2);
		}
		game.AssertFinalWatts(expected);
	}
}
