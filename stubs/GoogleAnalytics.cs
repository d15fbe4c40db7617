// Stand-in for the Google Analytics plug-in: prints each screen view and event.
using System;

public static class GoogleAnalytics
{
	public static void LogScreenView(string screen) { Console.WriteLine("analytics: screen " + screen); }

	public static void LogEvent(string category, string action, string label, long value)
	{
		Console.WriteLine("analytics: event " + category + "/" + action + "/" + label + "/" + value);
	}
}
