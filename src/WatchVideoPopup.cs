using UnityEngine;

/// <summary>
/// Offers a rewarded video that unlocks the item that the selection screen handed to
/// InAppPurchases.
/// </summary>
public class WatchVideoPopup : BasePanel
{
	public void OnWatchVideoClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		AdvertisementManager.Instance.ShowRewardedVideo(OnVideoWatched);
	}

	void OnVideoWatched()
	{
		GameNavigationController.Instance.PopMenu();
		InAppPurchases.Instance.UnlockItem(GameNavigationController.GameState.CongratzPopup);
	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
