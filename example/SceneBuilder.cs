using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// Builds in code what the editor's scene and prefabs would hold, with blank placeholder art:
/// the managers, the main camera and a panel prefab for every state. The prefabs sit under an
/// inactive root, so their scripts run only in the copies that the navigation controller makes.
/// </summary>
public static class SceneBuilder
{
	public static void Build()
	{
		new GameObject("GameManager") { tag = "GameManager" }.AddComponent<GameManager>();
		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.buttonClickSound = new AudioClip { name = "button click" };
		soundManager.levelCompleteSound = new AudioClip { name = "level complete" };
		soundManager.wrongTapSound = new AudioClip { name = "wrong tap" };
		soundManager.levelFailedSound = new AudioClip { name = "level failed" };
		soundManager.cameraSound = new AudioClip { name = "camera shutter" };
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		BasePanel[] panels = new BasePanel[System.Enum.GetValues(typeof(State)).Length];

		MainMenuPanel mainMenu = Panel<MainMenuPanel>(prefabs, State.MainMenu, panels);
		mainMenu.soundOn = Child(mainMenu.gameObject, "soundOn");
		mainMenu.soundOff = Child(mainMenu.gameObject, "soundOff");

		SelectionScreenPanel selection = Panel<SelectionScreenPanel>(prefabs, State.SelectionScene, panels);
		GameObject grid = Child(selection.gameObject, "grid");
		grid.AddComponent<UICenterOnChild>().enabled = false;
		selection.poolInGrids = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Child 0 of each pool button is its lock icon.
			UITexture button = Child<UITexture>(grid, i.ToString());
			button.mainTexture = new Texture { name = "pool " + i, width = 580, height = 300 };
			Child(button.gameObject, "lock");
			selection.poolInGrids[i] = button.gameObject;
		}
		selection.levels = selection.poolInGrids;
		selection.tick1 = Child(selection.gameObject, "tick1", false);
		selection.tick2 = Child(selection.gameObject, "tick2", false);
		selection.tick3 = Child(selection.gameObject, "tick3", false);
		selection.tick4 = Child(selection.gameObject, "tick4", false);

		StorePanel store = Panel<StorePanel>(prefabs, State.Store, panels);
		foreach (string key in GameManager.Instance.poolDictionary.Keys)
		{
			Child<UIButton>(store.gameObject, key);
		}

		Panel<PrivacyPolicyPanel>(prefabs, State.PrivacyPolicy, panels);

		RateScript rate = Panel<RateScript>(prefabs, State.RateUsPanel, panels);
		rate.emptyStar = new Texture { name = "empty star", width = 64, height = 64 };
		rate.fullStar = new Texture { name = "full star", width = 64, height = 64 };
		rate.starsRoot = Child(rate.gameObject, "stars");
		for (int i = 1; i <= 5; i++)
		{
			Child<UITexture>(rate.starsRoot, i.ToString()).mainTexture = rate.emptyStar;
		}

		Pool(Panel<Pool1>(prefabs, State.Pool1, panels));
		Pool(Panel<Pool2>(prefabs, State.Pool2, panels));
		Pool(Panel<Pool3>(prefabs, State.Pool3, panels));
		Pool(Panel<Pool4>(prefabs, State.Pool4, panels));

		Panel<CongratulationPanel>(prefabs, State.CongratulationPanel, panels);
		Panel<RetryPanel>(prefabs, State.RetryPanel, panels);
		Panel<WatchVideoPopup>(prefabs, State.WatchVideoPopup, panels);
		CongratzPopup congratz = Panel<CongratzPopup>(prefabs, State.CongratzPopup, panels);
		congratz.imageHolder = Child<UITexture>(congratz.gameObject, "image");
		congratz.imageName = Child<UILabel>(congratz.gameObject, "name");
		congratz.gameObject.AddComponent<TweenAlpha>();
		Panel<StoreCongratzPopup>(prefabs, State.StoreCongratzPopup, panels).gameObject.AddComponent<TweenAlpha>();
		Panel<ExitPanel>(prefabs, State.ExitPanel, panels);
		Panel<DailyBonusPopup>(prefabs, State.DailyBonusPopup, panels);

		new GameObject("GameNavigationController").AddComponent<GameNavigationController>().panelPrefabs = panels;
	}

	/// <summary>
	/// One builder for the four pool levels, whose classes have the same fields.
	/// </summary>
	static void Pool(BasePanel panel)
	{
		dynamic pool = panel;
		GameObject root = panel.gameObject;
		GameObject gameplay = Child(root, "gameplay");
		pool.itemToFind = 9;
		pool.timerLabel = Label(root, "timer", "03:00");
		pool.scoreLabel = Label(root, "score", "0");
		pool.hintNum = Label(root, "hintNum", "5");
		pool.hintLabel = Label(root, "hint", "Hint").gameObject;
		pool.scoreIncrementEffect = Child(root, "scoreIncrementEffect", false);
		pool.timeDecrementEffect = Child(root, "timeDecrementEffect", false);
		pool.helpDecrementEffect = Child(root, "helpDecrementEffect", false);
		pool.helpCircle = Child(gameplay, "helpCircle", false);
		pool.hintImage = Child(gameplay, "hintImage", false);
		GameObject greenTrash = Child(gameplay, "GreenTrash", false);
		pool.GreenTrash = greenTrash;

		// Hidden objects are named by their index in the list of objects to find.
		GameObject hidden = Child(gameplay, "hiddenObjects");
		GameObject list = Child(gameplay, "list");
		UIButton[] scrollObject = new UIButton[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject hiddenObject = Child(hidden, i.ToString());
			hiddenObject.tag = "hiddenobjects";
			hiddenObject.transform.localPosition = new Vector3(i - 5, i % 3, 0);
			scrollObject[i] = Child<UIButton>(list, "listItem" + i);
			scrollObject[i].gameObject.AddComponent<UISprite>();
		}
		pool.hintObjectsParent = hidden.transform;
		pool.scrollObject = scrollObject;

		GameObject pieces = Child(gameplay, "trashPieces");
		for (int i = 0; i < 42; i++)
		{
			GameObject piece = Child(pieces, "trash" + i);
			piece.tag = "trashobjects";
			piece.AddComponent<Collider>();
		}
		Trash bin = Child<Trash>(gameplay, "trashBin");
		bin.GreenTrash = greenTrash;
		bin.scoreLabel = pool.scoreLabel;
		bin.scoreIncrementEffectPool = pool.scoreIncrementEffect;
		bin.scoreIncrementEffectParentPool = root;

		ToolController tool = Child<ToolController>(gameplay, "tool");
		tool.initial_pos_flag = true;
		tool.transform.localPosition = new Vector3(4, -2, 0);

		settings menu = Child<settings>(root, "settings");
		menu.home = Slide(menu, "home", 1);
		menu.replay = Slide(menu, "replay", 2);
		menu.musicOn = Slide(menu, "musicOn", 3);
		menu.musicOff = Slide(menu, "musicOff", 3);
		menu.cameraButton = Slide(menu, "cameraButton", 4);

		// The viewport camera shows the play area between the two corners.
		UIViewport viewport = Child<Camera>(gameplay, "viewportCamera").gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Child(gameplay, "topLeft").transform;
		viewport.topLeft.localPosition = new Vector3(-1, 0.5f, 0);
		viewport.bottomRight = Child(gameplay, "bottomRight").transform;
		viewport.bottomRight.localPosition = new Vector3(1, -0.5f, 0);

		GameObject finalObjects = Child(root, "finalObjects", false);
		pool.finalObjects = finalObjects;
		pool.gameplayObjects = new[] { gameplay };
		pool.offButton = new[] { Child(finalObjects, "nextButton"), Child(finalObjects, "homeButton"), Child(finalObjects, "shareButton") };
		pool.onButton = new[] { Child(finalObjects, "shareLogo", false) };
	}

	static T Panel<T>(GameObject prefabs, State state, BasePanel[] panels) where T : BasePanel
	{
		T panel = Child<T>(prefabs, state.ToString());
		panels[(int)state] = panel;
		return panel;
	}

	// A settings button, which slides down from the settings button when the menu opens.
	static GameObject Slide(settings menu, string name, int place)
	{
		TweenPosition tween = Child<TweenPosition>(menu.gameObject, name);
		tween.to = new Vector3(0, -80 * place, 0);
		tween.duration = 0.3f;
		return tween.gameObject;
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child<UILabel>(parent, name);
		label.text = text;
		label.gameObject.AddComponent<TweenScale>().from = new Vector3(1.5f, 1.5f, 1.5f);
		return label;
	}

	static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		child.SetActive(active);
		return child;
	}
}
