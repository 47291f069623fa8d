// Stand-in for the Heyzap SDK's Unity plug-in: each call is printed on one line.
using System;

public static class HeyzapLib
{
	public static void load(int flags) { Console.WriteLine("Heyzap: load(" + flags + ")"); }

	public static void checkin() { Console.WriteLine("Heyzap: checkin()"); }
}
