using UnityEngine;

public class ExitPanel : BasePanel
{

	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}
    public void OnYesButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }
    public void OnNoButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
    }
}
