/*
 * Level-failed panel. On Start it logs the screen, plays the failure sound and requests a
 * game-over ad. Its buttons either return to the state beneath it or go back to the main menu.
 */
using UnityEngine;

public class RetryPanel : BasePanel {
	
	// Use this for initialization
	void Start () {
        GoogleAnalytics.LogScreenView("Level Failed");
        Singleton<SoundManager>.Instance.PlayLevelFailedSound();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnRetryButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        // The peek happens after this panel is popped, so it reads the state that was under the
        // retry panel.
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.Instance.NavigationStackPeek());
    }

    public void OnHomeButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // Returns to the main menu from the failed round.
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }
}
