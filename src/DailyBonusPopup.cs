/*
 * Popup whose close button plays a click sound and pops it.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel
{
	void Start ()
	{
		
	}
    public void OnCloseButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
    }
}
