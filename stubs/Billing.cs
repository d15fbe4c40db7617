// Stand-in for the app store's billing service. It answers unpaid; only a test's own call may
// make it answer paid.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

public static class Billing
{
	internal static bool answersPaid;

	/// <summary>Asks the store for the product; onPaid runs only once it is paid for.</summary>
	public static void Purchase(string productId, Action onPaid)
	{
		Console.WriteLine("billing: " + productId + (answersPaid ? " paid" : " not paid"));
		if (answersPaid) onPaid();
	}
}
