using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one player, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on the example's scene with fresh PlayerPrefs, on the main menu, with what
/// the stand-ins print collected.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Billing.answersPaid = false;
		System.Console.SetOut(output);
		Start();
		Do("DailyBonusPopup OnCloseButtonClicked");
	}

	protected static void Start()
	{
		PlayerLoop.Restart();
		SceneBuilder.Build();
		PlayerLoop.Run(0);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Execute(line);
	}

	protected static GameObject Get(string name)
	{
		return Program.Find(name);
	}

	protected static string Text(string name)
	{
		return Get(name).GetComponent<UILabel>().text;
	}

	protected static string Stack()
	{
		return string.Join(" > ", GameNavigationController.Instance.navigationStack.Reverse().Select(panel => panel.state));
	}

	protected static void OpenPool1()
	{
		Do("MainMenu OnPlayButtonClicked", "SelectionScene ONPoolButtonClicked 0");
	}

	protected static void FindAll(string level = "Pool1")
	{
		for (int i = 0; i < 10; i++) Do(level + " HiddenObjectClicked " + i);
	}
}
