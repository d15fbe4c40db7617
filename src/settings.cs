/*
 * Drives the in-game settings menu. One toggle slides the home, replay, music and camera buttons
 * out and back with position tweens. The sound toggle sets the global AudioListener volume and
 * swaps the on and off icons. The remaining buttons navigate or take a screenshot, and each click
 * plays a sound through the SoundManager singleton.
 */
using UnityEngine;

public class settings : MonoBehaviour {
	public GameObject home;
	public GameObject replay;
	public GameObject cameraButton;
	private bool isPressed;
	public GameObject musicOn;
	public GameObject musicOff;
	private bool soundPressed;

	// Use this for initialization
	void Start () {
		// Only a volume of exactly 1 counts as on; any other value shows the off icon and marks
		// sound as muted, so the next toggle turns it on.
		if(AudioListener.volume ==1)
		{
			musicOn.SetActive (true);
			musicOff.SetActive (false);
		}
		else
		{
			musicOn.SetActive (false);
			musicOff.SetActive (true);
			soundPressed = true;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnSettingsClicked()
	{
		// Clicks are ignored while an ad impression is visible.
		if(!ChartboostSDK.Chartboost.isImpressionVisible())
		{
			Singleton<SoundManager>.Instance.PlayButtonClickSound ();
			if (!isPressed) {
				home.GetComponent<TweenPosition>().PlayForward();
				replay.GetComponent<TweenPosition>().PlayForward();
				musicOn.GetComponent<TweenPosition>().PlayForward();
				musicOff.GetComponent<TweenPosition>().PlayForward();
				cameraButton.GetComponent<TweenPosition>().PlayForward();
				isPressed = true;
			} else if (isPressed) {
				home.GetComponent<TweenPosition>().PlayReverse();
				replay.GetComponent<TweenPosition>().PlayReverse();
				musicOn.GetComponent<TweenPosition>().PlayReverse();
				musicOff.GetComponent<TweenPosition>().PlayReverse();
				cameraButton.GetComponent<TweenPosition>().PlayReverse();
				isPressed = false;
			}
		}
	}

	public void OnHomeButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void OnReplayButtonClicked()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Pops to the state currently on top of the navigation stack.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.Instance.NavigationStackPeek());
	}

	public void SoundOnBtnCallBack()
	{
		if (soundPressed) {
			AudioListener.volume = 1;
			musicOff.SetActive (false);
			musicOn.SetActive (true);
			soundPressed = false;
		}

		else  {
			AudioListener.volume =0;
			musicOff.SetActive (true);
			musicOn.SetActive (false);
			soundPressed = true;
		}
		// The click sound plays after the volume change, so it is silent when muting.
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
	}

	public void CameraBtnClicked()
	{
		Singleton<SoundManager>.Instance.PlayCameraSound ();
		Singleton<CaptureGalleryScreenshot>.Instance.TakeScreenshot();
	}

}
