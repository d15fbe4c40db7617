using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scene, plays the engine's part and takes one command a line on standard
/// input, until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		SceneBuilder.Build();
		PlayerLoop.Run(0);
		Print();
		string line;
		while (!PlayerLoop.stopped && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			Print();
		}
	}

	/// <summary>
	/// Carries out "object Method [argument]", "wait seconds" or "back", then runs a frame.
	/// </summary>
	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words[0] == "wait")
		{
			PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		}
		else if (words[0] == "back")
		{
			PlayerLoop.PressKey(KeyCode.Escape);
		}
		else
		{
			GameObject target = Find(words[0]);
			if (target == null) throw new ArgumentException("no active object named " + words[0]);
			target.SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
		}
		PlayerLoop.Run(0);
	}

	/// <summary>
	/// The active object of that name under the top panel, else anywhere in the scene.
	/// </summary>
	public static GameObject Find(string name)
	{
		return Hierarchy(TopPanel().gameObject).FirstOrDefault(g => g.activeInHierarchy && g.name == name) ?? GameObject.Find(name);
	}

	static object Argument(string word)
	{
		GameObject named = Find(word);
		bool flag;
		if (named != null) return named;
		if (bool.TryParse(word, out flag)) return flag;
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static BasePanel TopPanel()
	{
		return GameNavigationController.Instance.navigationStack.Peek();
	}

	static IEnumerable<GameObject> Hierarchy(GameObject root)
	{
		yield return root;
		foreach (Transform child in root.transform)
		{
			foreach (GameObject go in Hierarchy(child.gameObject)) yield return go;
		}
	}

	// The navigation stack from the bottom, then the top panel's active labels.
	static void Print()
	{
		IEnumerable<string> stack = GameNavigationController.Instance.navigationStack.Reverse().Select(panel => panel.state.ToString());
		IEnumerable<string> labels = Hierarchy(TopPanel().gameObject).Where(g => g.activeInHierarchy).Select(g => g.GetComponent<UILabel>())
			.Where(label => label != null).Select(label => label.name + " " + label.text);
		Console.WriteLine("[" + string.Join(" > ", stack) + "] " + string.Join(", ", labels));
	}
}
