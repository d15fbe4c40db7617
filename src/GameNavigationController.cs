using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the panels on a navigation stack: each push instantiates the state's prefab on top.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu,
		SelectionScene,
		Store,
		PrivacyPolicy,
		RateUsPanel,
		Pool1,
		Pool2,
		Pool3,
		Pool4,
		CongratulationPanel,
		RetryPanel,
		WatchVideoPopup,
		CongratzPopup,
		StoreCongratzPopup,
		ExitPanel,
		DailyBonusPopup
	}

	// One panel prefab per state, in the order of GameState.
	public BasePanel[] panelPrefabs;
	public Stack<BasePanel> navigationStack = new Stack<BasePanel>();

	void Start()
	{
		PushPanel(GameState.MainMenu);
		// The daily bonus shows over the main menu on the first start of each day.
		string today = System.DateTime.Now.ToString("yyyy-MM-dd");
		if (PlayerPrefs.GetString("lastStartDate", "") != today)
		{
			PlayerPrefs.SetString("lastStartDate", today);
			PushPanel(GameState.DailyBonusPopup);
		}
	}

	void Update()
	{
		// The Android back key on the main menu asks whether to quit.
		if (Input.GetKeyDown(KeyCode.Escape) && NavigationStackPeek() == GameState.MainMenu)
		{
			PushPanel(GameState.ExitPanel);
		}
	}

	public void PushPanel(GameState state)
	{
		BasePanel panel = Instantiate(panelPrefabs[(int)state]);
		panel.state = state;
		navigationStack.Push(panel);
	}

	public void PopMenu()
	{
		Destroy(navigationStack.Pop().gameObject);
	}

	/// <summary>
	/// Pops until the state is on top, then reloads its panel so that it starts afresh.
	/// </summary>
	public void PopMenuToState(GameState state)
	{
		while (NavigationStackPeek() != state)
		{
			PopMenu();
		}
		PopMenu();
		PushPanel(state);
	}

	public GameState NavigationStackPeek()
	{
		return navigationStack.Peek().state;
	}
}
