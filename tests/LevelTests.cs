/*
 * Plays pool levels through the command lines that Program.Execute takes, then checks the timer
 * and score labels, objects looked up by name, and the navigation stack as GameTest.Stack prints
 * it. Each test begins on the main menu from GameTest, and the constructor opens pool 1. A "wait"
 * line passes seconds of game time. The timer checks show this: "wait 178" takes the clock from
 * 02:59 to 00:01.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	public LevelTests()
	{
		OpenPool1();
	}

	[Fact]
	public void CountdownStartsAt0259AndOpensTheRetryPanelWhenItRunsOut()
	{
		Assert.Equal("02:59", Text("timer"));
		Do("wait 178");
		Assert.Equal("00:01", Text("timer"));
		Do("wait 1");
		// One more second empties the clock, so RetryPanel is pushed on top of Pool1 rather than
		// replacing it.
		Assert.Equal("MainMenu > SelectionScene > Pool1 > RetryPanel", Stack());
	}

	[Fact]
	public void FindingEveryHiddenObjectWinsAndTicksThePool()
	{
		// Held before the click so that activeSelf can be checked once the object is found and
		// turned off.
		GameObject first = Get("0");
		Do("Pool1 HiddenObjectClicked 0");
		Assert.Equal("1", Text("score"));
		Assert.Equal(Color.gray, Get("listItem0").GetComponent<UISprite>().color);
		Assert.False(first.activeSelf);
		// Objects 1 to 8 make nine of ten found, one short of a win, so no panel opens yet.
		for (int i = 1; i < 9; i++) Do("Pool1 HiddenObjectClicked " + i);
		Assert.Equal("MainMenu > SelectionScene > Pool1", Stack());
		Do("Pool1 HiddenObjectClicked 9");
		Assert.Equal("MainMenu > SelectionScene > Pool1 > CongratulationPanel", Stack());
		Do("wait 0.5");
		Assert.NotNull(Get("finalObjects"));
		Assert.Null(Get("gameplay"));
		// Closing the panel leaves Pool1 on the stack, and its Next button drops back to the
		// selection screen, where pool 1 now has a tick.
		Do("CongratulationPanel OnCloseButtonClicked", "Pool1 OnNextButtonClicked");
		Assert.Equal("MainMenu > SelectionScene", Stack());
		Assert.NotNull(Get("tick1"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void AWonLevelStaysWonWhenItsClockWouldHaveRunOut(int pool)
	{
		// Pool indexes 0 to 3 map to the level names Pool1 to Pool4.
		string level = "Pool" + (pool + 1);
		// Pools 2 and 3 start locked, so each pool is unlocked directly before its button is
		// pressed.
		GameManager.Instance.poolDictionary[pool.ToString()].isLocked = false;
		// Goes home first, because the constructor has already opened Pool1.
		Do("Pool1 OnHomeButtonClicked", "MainMenu OnPlayButtonClicked", "SelectionScene ONPoolButtonClicked " + pool);
		FindAll(level);
		// 180 seconds would empty a full clock, yet the stack must stay on the won level with no
		// RetryPanel.
		Do("CongratulationPanel OnCloseButtonClicked", "wait 180");
		Assert.Equal("MainMenu > SelectionScene > " + level, Stack());
	}

	[Fact]
	public void AWrongTapOrADragCostsFiveSeconds()
	{
		// trash0 is not a hidden object, so the tap counts as wrong. It and the drag each take
		// five seconds: 02:59, then 02:54, then 02:49.
		Do("Pool1 HiddenObjectClicked trash0");
		Assert.Equal("02:54", Text("timer"));
		Do("Pool1 HiddenObjectsDrag");
		Assert.Equal("02:49", Text("timer"));
		Assert.Contains("sound: wrong tap", output.ToString());
	}

	[Fact]
	public void FourHintsCircleTheFirstHiddenObjectAndTheFifthShowsTheHintImage()
	{
		// With object 0 found, the hint circles object 1, the first one still hidden, and the
		// count falls to 4.
		Do("Pool1 HiddenObjectClicked 0", "Pool1 OnHintClicked");
		Assert.Equal(Get("1").transform.position.ToString(), Get("helpCircle").transform.position.ToString());
		Assert.Equal("4", Text("hintNum"));
		Do("Pool1 OnHintClicked", "Pool1 OnHintClicked", "Pool1 OnHintClicked");
		Assert.Null(Get("hintImage"));
		// After six hint clicks in all, the label reads 0 and the hint image shows. Three seconds
		// later the image and the circle are both gone.
		Do("Pool1 OnHintClicked", "Pool1 OnHintClicked");
		Assert.Equal("0", Text("hintNum"));
		Assert.NotNull(Get("hintImage"));
		Do("wait 3");
		Assert.Null(Get("hintImage"));
		Assert.Null(Get("helpCircle"));
	}

	[Fact]
	public void FinalScreenSharesGoesNextAndHome()
	{
		FindAll();
		// While sharing, the share button is swapped for the logo, and one second later they swap
		// back.
		Do("CongratulationPanel OnCloseButtonClicked", "wait 0.5", "Pool1 OnclickShare");
		Assert.Null(Get("shareButton"));
		Assert.NotNull(Get("shareLogo"));
		Assert.Contains("share: Play Pool Game", output.ToString());
		Do("wait 1");
		Assert.NotNull(Get("shareButton"));
		Assert.Null(Get("shareLogo"));
		Do("Pool1 OnHomeButtonClicked");
		Assert.Equal("MainMenu", Stack());
		// Pool 1 is opened again from the main menu, so the Next button is checked apart from
		// Home.
		OpenPool1();
		Do("Pool1 OnNextButtonClicked");
		Assert.Equal("MainMenu > SelectionScene", Stack());
	}

	[Fact]
	public void EachTrashPieceDroppedInTheBinScoresAndThe42ndWins()
	{
		// Once TurnTrashToGreen has run, the first piece dropped in the bin scores 1 and removes
		// both that piece and GreenTrash. Pieces trash0 to trash41 make 42, so 41 leave the stack
		// as it is.
		Do("Pool1 TurnTrashToGreen", "trashBin OnTriggerStay trash0");
		Assert.Equal("1", Text("score"));
		Assert.Null(Get("trash0"));
		Assert.Null(Get("GreenTrash"));
		for (int i = 1; i < 41; i++) Do("trashBin OnTriggerStay trash" + i);
		Assert.Equal("MainMenu > SelectionScene > Pool1", Stack());
		Do("trashBin OnTriggerStay trash41");
		Assert.Equal("MainMenu > SelectionScene > Pool1 > CongratulationPanel", Stack());
	}

	[Fact]
	public void ReleasedToolEasesBackToWhereItStarted()
	{
		Do("wait 1");
		Transform tool = Get("tool").transform;
		tool.localPosition = new Vector3(0, 3, 1);
		Do("tool OnPress false", "wait 3");
		// Moved to (0, 3, 1) and released, the tool is back at (4, -2, 1) three seconds later,
		// with z kept.
		Assert.Equal("(4.00, -2.00, 1.00)", tool.localPosition.ToString());
	}

	[Fact]
	public void SettingsMenuSlidesAndGoesHomeReplaysMutesAndTakesAScreenshot()
	{
		// Within 0.3 seconds each settings click slides the home button to y = -80 and then back
		// to 0.
		Do("settings OnSettingsClicked", "wait 0.3");
		Assert.Equal("(0.00, -80.00, 0.00)", Get("home").transform.localPosition.ToString());
		Do("settings OnSettingsClicked", "wait 0.3");
		Assert.Equal("(0.00, 0.00, 0.00)", Get("home").transform.localPosition.ToString());

		// The first press mutes to volume 0 and removes musicOn, and the second press restores
		// volume 1.
		Do("settings SoundOnBtnCallBack");
		Assert.Equal(0, AudioListener.volume);
		Assert.Null(Get("musicOn"));
		Do("settings SoundOnBtnCallBack", "settings CameraBtnClicked");
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains("sound: camera shutter", output.ToString());
		Assert.Matches(@"screenshot: .*Screenshot_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png", output.ToString());

		// Replay after some progress resets the clock to 02:59 and gives object 0 the
		// hiddenobjects tag again.
		Do("Pool1 HiddenObjectClicked 0", "wait 2", "settings OnReplayButtonClicked");
		Assert.Equal("MainMenu > SelectionScene > Pool1", Stack());
		Assert.Equal("02:59", Text("timer"));
		Assert.Equal("hiddenobjects", Get("0").tag);
		Do("settings OnHomeButtonClicked");
		Assert.Equal("MainMenu", Stack());
	}

	[Fact]
	public void CongratulationPanelClosesAndTheRetryPanelRetriesOrGoesHome()
	{
		FindAll();
		Do("CongratulationPanel OnCloseButtonClicked");
		Assert.Equal("MainMenu > SelectionScene > Pool1", Stack());
		Assert.Contains("ads: interstitial GAMEOVER", output.ToString());

		// After the replay, 179 seconds empty the restarted clock, so RetryPanel opens again.
		Do("settings OnReplayButtonClicked", "wait 179");
		Assert.Equal("MainMenu > SelectionScene > Pool1 > RetryPanel", Stack());
		Do("RetryPanel OnRetryButtonClicked");
		Assert.Equal("MainMenu > SelectionScene > Pool1", Stack());
		Assert.Equal("02:59", Text("timer"));
		Do("wait 179", "RetryPanel OnHomeButtonClicked");
		Assert.Equal("MainMenu", Stack());
	}

	[Fact]
	public void PauseStopsTheCountdownAndUnpauseRestartsIt()
	{
		// Five paused seconds leave 02:59, and one second after unpausing gives 02:58.
		Do("GameManager PauseGame", "wait 5");
		Assert.Equal("02:59", Text("timer"));
		Do("GameManager UnPauseGame", "wait 1");
		Assert.Equal("02:58", Text("timer"));
	}

	[Fact]
	public void ViewportCameraFollowsItsTwoCorners()
	{
		Camera camera = Get("viewportCamera").GetComponent<Camera>();
		// On the 1280 by 720 screen this rect starts at x 280 px and y 180 px and is 720 by 360
		// px.
		Assert.True(camera.rect == new Rect(0.21875f, 0.25f, 0.5625f, 0.5f));
		Assert.Equal(0.5f, camera.orthographicSize);
		Get("bottomRight").transform.localPosition = new Vector3(1, 0.5f, 0);
		Get("topLeft").transform.localPosition = new Vector3(-1, 1, 0);
		Do("wait 0");
		// Moving the corners keeps x and width, and the rect becomes y 0.75 with height 0.25. In
		// both checks orthographicSize equals the rect's height fraction.
		Assert.True(camera.rect == new Rect(0.21875f, 0.75f, 0.5625f, 0.25f));
		Assert.Equal(0.25f, camera.orthographicSize);
		// With one corner inactive, the next frame disables the camera.
		Get("topLeft").SetActive(false);
		Do("wait 0");
		Assert.False(camera.enabled);
	}
}
