// Stand-in for the Chartboost ad service: prints what it is asked to do. No ad is ever on screen.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static bool hasMoreApps(CBLocation location) { return true; }
		public static void showMoreApps(CBLocation location) { Console.WriteLine("Chartboost: more apps"); }
		public static bool isImpressionVisible() { return false; }
	}
}
