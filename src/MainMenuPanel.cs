/*
 * Main menu panel that logs its screen view, hides the banner ad, and sends each button to a click
 * sound plus a pushed panel or an action. The sound button toggles AudioListener.volume between 0
 * and 1 and shows whichever of soundOn or soundOff matches.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
    public GameObject soundOn;
    public GameObject soundOff;
    /// <summary>
    /// The toggle flips on this flag, not on the current volume. Start sets it false when it finds
    /// the sound muted.
    /// </summary>
    bool isPressed = true;
    void Start ()
	{
	     GoogleAnalytics.LogScreenView("Main Menu");
         AdvertisementManager.Instance.HideBannerAd();
        // Only a volume of exactly 1 counts as on; any other level shows the muted icon.
        if (AudioListener.volume==1)
        {
            soundOn.SetActive(true);
            soundOff.SetActive(false);
        }
        else
        {
            soundOn.SetActive(false);
            soundOff.SetActive(true);
            isPressed = false;
        }
        
	}

    public void OnPlayButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Each navigation button plays the click sound first, then pushes its GameState panel.
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
    }

    public void OnStoreButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }

  public void OnSoundButtonClickecd()
    {
      
        if (isPressed)
        {
            // The click plays before muting so it is still heard; unmuting plays no click.
            SoundManager.Instance.PlayButtonClickSound();
            AudioListener.volume = 0;
            soundOff.SetActive(true);
            soundOn.SetActive(false);
            isPressed = false;
        }
        else
        {
            AudioListener.volume = 1;
            soundOn.SetActive(true);
            soundOff.SetActive(false);
            isPressed = true;

        }

    }

    public void PrivacyBtnClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
    }

    public void FeedbackBtnClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUsPanel);
    }

    public void MoreGamesBtnClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        // No panel is pushed here; the action is left to GameManager.
        GameManager.Instance.ShowMoreApps();
    }

}
