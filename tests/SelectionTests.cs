/*
 * Checks the pool selection screen and the ways a locked pool gets unlocked: by watching a video
 * or by buying it in the store. The Billing.answersPaid flag decides whether a purchase succeeds.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
	[Fact]
	public void SelectionScreenTicksFinishedPoolsLocksLockedOnesAndOpensUnlockedOnes()
	{
		// Only pool 2 is marked done, so tick2 shows and tick1 does not.
		GameManager.Instance.isPool2Done = true;
		Do("MainMenu OnPlayButtonClicked");
		Assert.Null(Get("tick1"));
		Assert.NotNull(Get("tick2"));
		// Child 0 of a pool button is active for locked pool index 2 and inactive for unlocked
		// index 1.
		Assert.False(Get("1").transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Get("2").transform.GetChild(0).gameObject.activeSelf);
		Do("SelectionScene ONPoolButtonClicked 1");
		Assert.Equal("MainMenu > SelectionScene > Pool2", Stack());
	}

	[Fact]
	public void WatchingTheVideoUnlocksAPoolAndShowsItUntilThePopupFades()
	{
		// Index 2 is locked, so its button opens WatchVideoPopup instead of the level.
		Do("MainMenu OnPlayButtonClicked", "SelectionScene ONPoolButtonClicked 2");
		Assert.Equal("MainMenu > SelectionScene > WatchVideoPopup", Stack());
		Do("WatchVideoPopup OnWatchVideoClicked");
		Assert.Equal("MainMenu > SelectionScene > CongratzPopup", Stack());
		Assert.Equal("Pool", Text("name"));
		UITexture image = Get("image").GetComponent<UITexture>();
		Assert.Equal(new[] { 290, 150 }, new[] { image.width, image.height });
		Assert.False(Get("2").transform.GetChild(0).gameObject.activeSelf);

		// After five seconds the CongratzPopup is still on the stack with its alpha fading. By six
		// it has closed, and the unlocked pool opens as Pool3.
		Do("wait 5");
		Assert.Equal("MainMenu > SelectionScene > CongratzPopup", Stack());
		Assert.True(Get("CongratzPopup").GetComponent<TweenAlpha>().value < 1);
		Do("wait 1");
		Assert.Equal("MainMenu > SelectionScene", Stack());
		Do("SelectionScene ONPoolButtonClicked 2");
		Assert.Equal("MainMenu > SelectionScene > Pool3", Stack());
	}

	[Fact]
	public void StoreUnlocksAPoolOnlyOncePaid()
	{
		// While answersPaid is false, buying leaves pool 3 locked and pushes no popup.
		Do("MainMenu OnStoreButtonClicked", "Store OnBuyButtonClicked 3");
		Assert.Equal("MainMenu > Store", Stack());
		Assert.True(GameManager.Instance.poolDictionary["3"].isLocked);

		Billing.answersPaid = true;
		Do("Store OnBuyButtonClicked 3");
		Assert.False(GameManager.Instance.poolDictionary["3"].isLocked);
		Assert.Equal("MainMenu > Store > StoreCongratzPopup", Stack());
		// The purchase popup closes by itself within six seconds.
		Do("wait 6");
		Assert.Equal("MainMenu > Store", Stack());
	}

	[Fact]
	public void NewItemsAreLockedButTheFirstTwoPoolsAndAnUnlockedItemStaysUnlocked()
	{
		var pools = DataProvider.GetPoolDictionary();
		// By default pools 0 and 1 are unlocked and 2 and 3 are locked. A new item with id 9
		// starts locked.
		Assert.Equal(new[] { false, false, true, true }, new[] { pools["0"].isLocked, pools["1"].isLocked, pools["2"].isLocked, pools["3"].isLocked });
		Assert.True(new BaseItem { id = "9", itemName = "Tool" }.isLocked);

		pools["2"].isLocked = false;
		// Setting isLocked back to true does not relock the item: a fresh dictionary still shows
		// pool 2 unlocked.
		pools["2"].isLocked = true;
		Assert.False(DataProvider.GetPoolDictionary()["2"].isLocked);
	}
}
