/*
 * Runs one hidden-object level: a one-second countdown from 180 seconds, taps on objects tagged as
 * hidden or trash, and a limited set of hints. Finding more than itemToFind hidden objects marks
 * the pool done, stops the countdown and shows the congratulation panel and final objects; time
 * dropping below one second shows the retry panel. Wrong taps and drags cost five seconds, and
 * each change spawns an effect and pulses its label.
 */
using UnityEngine;
using System.Collections;

public class Pool1 : BasePanel
{
    public int itemToFind;
    public GameObject GreenTrash;
    public UILabel timerLabel;
    public UILabel scoreLabel;
    public UIButton[] scrollObject;

    public GameObject hintImage;
    public UILabel hintNum;
    public Transform hintObjectsParent;

    public GameObject helpCircle;
    public GameObject helpDecrementEffect;
    public GameObject timeDecrementEffect;
    public GameObject scoreIncrementEffect;
    public GameObject hintLabel;
    public GameObject finalObjects;
    public GameObject[] gameplayObjects;


    public GameObject[] offButton;
    public GameObject[] onButton;

    /// <summary>
    /// Three minutes, shown as mm:ss by the countdown.
    /// </summary>
    double timerSeconds = 180;
    /// <summary>
    /// Seconds the hint circle or image stays visible.
    /// </summary>
    double hintTimer = 3;
    /// <summary>
    /// Hints left; the last one shows hintImage instead of the circle.
    /// </summary>
    double hintNumbers = 5;
    void Start()
    {
        AdvertisementManager.Instance.ShowBannerAd();
        GoogleAnalytics.LogScreenView("Pool One");
        // The first tick runs at once, so the label starts at 02:59.
        InvokeRepeating("CountDown", 0, 1);
        GameManager.Instance.score = 0;

    }

    public void TurnTrashToGreen()
    {
        GreenTrash.SetActive(true);
    }

    public void TurnTrashToRed()
    {
        GreenTrash.SetActive(false);
    }

    public void HiddenObjectClicked(GameObject hiddenObject)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The tag chooses the outcome; any other tag only plays the click sound.
        if (hiddenObject.tag == "hiddenobjects")
        {
            GameManager.Instance.score++;
            GameObject effect=NGUITools.AddChild(this.gameObject, scoreIncrementEffect);
            effect.SetActive(true);
            scoreLabel.text = GameManager.Instance.score.ToString();
            scoreLabel.GetComponent<TweenScale>().ResetToBeginning();
            scoreLabel.GetComponent<TweenScale>().PlayForward(); 

			// Strictly greater: with itemToFind 9, the tenth find wins.
			if(GameManager.Instance.score>itemToFind)
			{
                GameManager.Instance.isPool1Done = true;
                CancelInvoke("CountDown");
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratulationPanel);
				// Score is cleared after the panel push; the final screen follows half a second
				// later.
				GameManager.Instance.score = 0;
                Invoke("OnFinalScreen", 0.5f);
			}
			// The object's name must be an integer index into scrollObject; that entry is greyed
			// out.
			scrollObject[int.Parse (hiddenObject.name)].GetComponent<UISprite>().color = Color.gray;
            hiddenObject.SetActive(false);
        }
        else if (hiddenObject.tag == "trashobjects")
        {
            SoundManager.Instance.PlayWrongTapSound();
            // Clamped at zero: with 3 seconds left the time becomes 0 and the retry panel opens.
            timerSeconds = System.Math.Max(timerSeconds - 5, 0);
            GameObject effect = NGUITools.AddChild(this.gameObject, timeDecrementEffect);
            effect.SetActive(true);
            timerLabel.GetComponent<TweenScale>().ResetToBeginning();
            timerLabel.GetComponent<TweenScale>().PlayForward(); 
            // Only Minutes and Seconds are shown, so 180 reads 03:00.
            System.TimeSpan t = System.TimeSpan.FromSeconds(timerSeconds);
            timerLabel.text = string.Format("{0:D2}:{1:D2}",
                                                     t.Minutes,
                                                     t.Seconds);
            if(timerSeconds<1)
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
                CancelInvoke("CountDown");
            }
        }
	}

    void OnFinalScreen()
    {
        AdvertisementManager.Instance.HideBannerAd();
        finalObjects.SetActive (true);
        for (int i = 0; i < gameplayObjects.Length; i++)
        {
            gameplayObjects[i].SetActive(false);
        }
    }
  
   /// <summary>
   /// Applies the same five-second penalty and retry check as a trash tap.
   /// </summary>
   public void HiddenObjectsDrag()
    {

        SoundManager.Instance.PlayWrongTapSound();
        timerSeconds = System.Math.Max(timerSeconds - 5, 0);
        GameObject effect = NGUITools.AddChild(this.gameObject, timeDecrementEffect);
        effect.SetActive(true);
        timerLabel.GetComponent<TweenScale>().ResetToBeginning();
        timerLabel.GetComponent<TweenScale>().PlayForward(); 
        System.TimeSpan t = System.TimeSpan.FromSeconds(timerSeconds);
        timerLabel.text = string.Format("{0:D2}:{1:D2}",
                                                 t.Minutes,
                                                 t.Seconds);
        if (timerSeconds < 1)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
            CancelInvoke("CountDown");
        }
    }


    void CountDown()
    {
        // From 66 the decrement gives 65, shown as 01:05.
        timerSeconds--;
        System.TimeSpan t = System.TimeSpan.FromSeconds(timerSeconds);
        timerLabel.text = string.Format("{0:D2}:{1:D2}",
                                                 t.Minutes,
                                                 t.Seconds);
        // Stopping the repeat here keeps the retry panel from being pushed again each second.
        if(timerSeconds<1)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
            CancelInvoke("CountDown");
        }

    }

    public void OnHintClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (hintNumbers > 0)
        {
            // The hide is scheduled for every used hint, whichever visual it shows.
            Invoke("HintTimerStart", (float)hintTimer);
            if (hintNumbers > 1)
            {
                // Circles the first child still active in the hierarchy; if none is, the hint is
                // still spent.
                for (int i = 0; i < hintObjectsParent.childCount; i++)
                {
                    if (hintObjectsParent.GetChild(i).gameObject.activeInHierarchy)
                    {
                        helpCircle.SetActive(true);
                        // Scaling from zero to one over one second makes the circle grow in.
                        helpCircle.transform.localScale = Vector3.zero;
                        helpCircle.transform.position = hintObjectsParent.GetChild(i).position;
                        TweenScale.Begin(helpCircle, 1, Vector3.one);
                        break;
                    }
                }

            }
            else
            {
                hintImage.SetActive(true);
            }

            hintNumbers--;
            hintNum.text = hintNumbers.ToString();
            GameObject effect = NGUITools.AddChild(this.gameObject, helpDecrementEffect);
            effect.SetActive(true);
        }
        // The label pulses even when no hints are left.
        hintLabel.GetComponent<TweenScale>().ResetToBeginning();
        hintLabel.GetComponent<TweenScale>().PlayForward(); 
    }

    void HintTimerStart()
    {
        helpCircle.SetActive(false);
        hintImage.SetActive(false);
    }
	public void OnNextButtonClicked ()
	{
        SoundManager.Instance.PlayButtonClickSound();
		// Pops the menu back to the SelectionScene state.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	}

	public void OnHomeButtonClicked ()
	{
        SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}


    public void OnclickShare()
    {
        SoundManager.Instance.PlayButtonClickSound();
        // offButton objects are hidden and onButton objects shown for the share, then swapped back
        // one second later by DeActivePanels.
        foreach (GameObject g in offButton)
        {
            g.SetActive(false);
        }
        foreach (GameObject g in onButton)
        {
            g.SetActive(true);
        }
        NativeShareTest.Instance.OnShare();
        StartCoroutine(DeActivePanels(1f));
    }

    IEnumerator DeActivePanels(float duration)
    {
        yield return new WaitForSeconds(duration);
        foreach (GameObject g in offButton)
        {
            g.SetActive(true);
        }
        foreach (GameObject g in onButton)
        {
            g.SetActive(false);
        }
    }
}
