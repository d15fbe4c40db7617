// Stand-in for the game's ad services (banner, interstitial and rewarded video): prints what it
// is asked to do. The rewarded video reports itself watched at once.
using System;

public enum eAdsLoop { MAINMENU, GAMEOVER }

public class AdvertisementManager
{
	public static readonly AdvertisementManager Instance = new AdvertisementManager();

	public bool isBannerShowing;

	public void ShowBannerAd()
	{
		isBannerShowing = true;
		Console.WriteLine("ads: banner shown");
	}

	public void HideBannerAd()
	{
		isBannerShowing = false;
		Console.WriteLine("ads: banner hidden");
	}

	public void ShowAd(eAdsLoop loop) { Console.WriteLine("ads: interstitial " + loop); }

	public void ShowRewardedVideo(Action onWatched)
	{
		Console.WriteLine("ads: rewarded video watched");
		onWatched();
	}
}
