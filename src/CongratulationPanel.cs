/*
 * Panel that plays the level-complete sound on start; its close button pops the panel and then
 * shows the game-over ad.
 */
using UnityEngine;

public class CongratulationPanel : BasePanel
{
	void Start ()
	{
        SoundManager.Instance.PlayLevelCompleteSound();
	}
	
	void Update ()
	{
		
	}
    public void OnCloseButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }
}
