using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void DailyBonusShowsOverTheMainMenuOnTheDaysFirstStartOnly()
	{
		// The constructor has already closed the bonus. Clearing prefs makes the restart count as
		// the day's first start again, and the second Start keeps the prefs, so no popup shows.
		PlayerPrefs.DeleteAll();
		Start();
		Assert.Equal("MainMenu > DailyBonusPopup", Stack());
		Do("DailyBonusPopup OnCloseButtonClicked");
		Assert.Equal("MainMenu", Stack());
		Start();
		Assert.Equal("MainMenu", Stack());
	}

	[Fact]
	public void MainMenuTogglesSoundAndOpensItsPanels()
	{
		Do("MainMenu OnSoundButtonClickecd");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Get("soundOff").activeSelf);
		Assert.Null(Get("soundOn"));
		Do("MainMenu OnSoundButtonClickecd");
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Get("soundOff"));

		Do("MainMenu PrivacyBtnClicked");
		Assert.Equal("MainMenu > PrivacyPolicy", Stack());
		// More Games stays on MainMenu and shows only as printed output.
		Do("PrivacyPolicy OnOkButtonClicked", "MainMenu MoreGamesBtnClicked");
		Assert.Equal("MainMenu", Stack());
		Assert.Contains("Chartboost: more apps", output.ToString());

		Do("MainMenu OnStoreButtonClicked");
		Assert.Equal("MainMenu > Store", Stack());
		Do("Store OnCloseButtonClicked", "MainMenu OnPlayButtonClicked");
		Assert.Equal("MainMenu > SelectionScene", Stack());
	}

	[Fact]
	public void RateUsMailsFeedbackForThreeStarsOrFewerAndOpensTheStoreForMore()
	{
		// Three stars fill stars up to 3 and leave 4 empty. Rating at three stars opens a feedback
		// mail, while four stars opens the store page.
		Do("MainMenu FeedbackBtnClicked", "RateUsPanel btnStarClicked 3");
		Assert.Equal("full star", Get("3").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal("empty star", Get("4").GetComponent<UITexture>().mainTexture.name);
		Do("RateUsPanel btnRate");
		Assert.Equal("MainMenu", Stack());
		Assert.Contains("open URL: mailto:feedback@gamestudio.example?subject=Deficiencies%20in%20Pool%20Game&body=", output.ToString());

		Do("MainMenu FeedbackBtnClicked", "RateUsPanel btnStarClicked 4", "RateUsPanel btnRate");
		Assert.Contains("open URL: market://details?id=" + Constants.GAME_BUNDLE_ID, output.ToString());

		Do("MainMenu FeedbackBtnClicked", "RateUsPanel btnNotNow");
		Assert.Equal("MainMenu", Stack());
		Assert.Contains("Feedback/Not Now", output.ToString());
	}

	[Fact]
	public void BackKeyOnTheMainMenuAsksBeforeQuitting()
	{
		// Back does nothing on the selection screen. Only on the main menu does it push ExitPanel,
		// where No pops it and Yes stops the player loop.
		Do("MainMenu OnPlayButtonClicked", "back");
		Assert.Equal("MainMenu > SelectionScene", Stack());
		Do("GameNavigationController PopMenu", "back");
		Assert.Equal("MainMenu > ExitPanel", Stack());
		Do("ExitPanel OnNoButtonClicked");
		Assert.Equal("MainMenu", Stack());
		Do("back", "ExitPanel OnYesButtonClicked");
		Assert.True(PlayerLoop.stopped);
	}

	[Fact]
	public void ASecondGameManagerDestroysItself()
	{
		GameManager first = GameManager.Instance;
		// A second object tagged GameManager is destroyed within one frame. The test compares it
		// with == null, and the first instance stays the only one.
		GameObject second = new GameObject("GameManager") { tag = "GameManager" };
		second.AddComponent<GameManager>();
		PlayerLoop.Run(0);
		Assert.True(second == null);
		Assert.Same(first, GameManager.Instance);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameManager"));
	}
}
