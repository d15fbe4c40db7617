// Stand-in for the device's share sheet: prints what it is given.
using System;

public static class ShareSheet
{
	public static void Share(string text, string imagePath) { Console.WriteLine("share: " + text + " [" + imagePath + "]"); }
}
