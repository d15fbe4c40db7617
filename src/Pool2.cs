  /*
   * Runs one timed hidden-object round. Start clears the shared GameManager score and starts a
   * once-per-second CountDown. Taps on tagged objects either add to the score or cost time, and
   * hint clicks point at a hidden object that is still active. CountDown, wrong taps and wrong
   * drags all lower timerSeconds, and whichever of them takes it under one second pushes the retry
   * panel and cancels CountDown. Going past itemToFind marks pool two done, pushes the
   * congratulation panel and, half a second later, replaces the gameplay objects with the final
   * screen.
   */
  using UnityEngine;
using System.Collections;
using System;

public class Pool2 : BasePanel {

    /// <summary>
    /// The win check is score &gt; itemToFind, so with itemToFind set to 10 the round ends on the
    /// eleventh correct tap.
    /// </summary>
    public int itemToFind;

    public GameObject GreenTrash;

    public UILabel timerLabel;
    public UILabel scoreLabel;
    /// <summary>
    /// Indexed by each hidden object's integer name; when that object is found, the matching
    /// entry's sprite is tinted grey.
    /// </summary>
    public UIButton[] scrollObject;

    public GameObject hintImage;

    public UILabel hintNum;

    /// <summary>
    /// OnHintClicked scans these children in order and places the help circle on the first one
    /// still active in the hierarchy.
    /// </summary>
    public Transform hintObjectsParent;

    public GameObject helpCircle;

    public GameObject helpDecrementEffect;

    public GameObject timeDecrementEffect;
    public GameObject scoreIncrementEffect;

    public GameObject hintLabel;

    public GameObject finalObjects;

    /// <summary>
    /// OnFinalScreen deactivates every entry when the final screen is shown.
    /// </summary>
    public GameObject[] gameplayObjects;

    /// <summary>
    /// Seconds left in the round, starting at 180 (shown as 03:00). CountDown removes 1 per tick,
    /// and each wrong tap or drag removes 5, with a floor of 0.
    /// </summary>
    private double timerSeconds = 180.0;

    /// <summary>
    /// Seconds between a hint being shown and HintTimerStart hiding it again.
    /// </summary>
    private double hintTimer = 3.0;

    /// <summary>
    /// Hints left, held as a double and shown with ToString, so 4.0 appears as "4".
    /// </summary>
    private double hintNumbers = 5.0;

	/// <summary>
	/// Hidden during a share and restored by DeActivePanels; onButton is the opposite set, shown
	/// only while the share runs.
	/// </summary>
	public GameObject[] offButton;

	public GameObject[] onButton;

    // Use this for initialization
    void Start () {
        AdvertisementManager.Instance.ShowBannerAd();
        GoogleAnalytics.LogScreenView("Pool Two");
        // Because the delay is zero, the first tick runs at once and the label reads 02:59 right
        // after Start.
        InvokeRepeating("CountDown",0,1);
        // The score is stored on the GameManager singleton, so it is cleared here to keep the
        // previous round's count from carrying over.
        Singleton<GameManager>.Instance.score = 0;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void TurnTrashToGreen()
    {
        GreenTrash.SetActive(true);
    }

    public void TurnTrashToRed()
    {
        GreenTrash.SetActive(false);
    }

    /// <summary>
    /// Branches on the tapped object's tag. "hiddenobjects" scores, "trashobjects" costs time, and
    /// any other tag gets only the click sound.
    /// </summary>
    public void HiddenObjectClicked(GameObject hiddenObject)
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        if (hiddenObject.tag == "hiddenobjects")
        {
            Singleton<GameManager>.Instance.score += 1;

            GameObject clone = NGUITools.AddChild(this.gameObject, scoreIncrementEffect);
            clone.SetActive(true);
            scoreLabel.text = Singleton<GameManager>.Instance.score.ToString();
            scoreLabel.GetComponent<TweenScale>().ResetToBeginning();
            scoreLabel.GetComponent<TweenScale>().PlayForward();

            // CountDown is cancelled before the panel push so a later tick cannot push the retry
            // panel over the win. The score is zeroed only after the label already shows the final
            // count.
            if (Singleton<GameManager>.Instance.score > itemToFind)
            {
                Singleton<GameManager>.Instance.isPool2Done = true;
                CancelInvoke("CountDown");
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratulationPanel);
                Singleton<GameManager>.Instance.score = 0;

                // The delay gives the congratulation panel half a second before OnFinalScreen
                // swaps the scene objects.
                Invoke("OnFinalScreen", 0.5f);

            }
            
            // Each hidden object's name must be an integer index into scrollObject; any other name
            // makes int.Parse throw before the object is hidden.
            scrollObject[int.Parse(hiddenObject.name)].GetComponent<UISprite>().color = Color.grey;

           
            // Once inactive, the object can no longer be tapped. If it sits under
            // hintObjectsParent, the hint search also skips it.
            hiddenObject.SetActive(false);

           
        }
        else if (hiddenObject.tag == "trashobjects")
        {
            Singleton<SoundManager>.Instance.PlayWrongTapSound();
            // A wrong tap costs the same 5 seconds as a wrong drag, and the timer stops at zero.
            timerSeconds = Math.Max(timerSeconds - 5.0, 0.0);

            GameObject clone = NGUITools.AddChild(this.gameObject, timeDecrementEffect);
            clone.SetActive(true);

            timerLabel.GetComponent<TweenScale>().ResetToBeginning();
            timerLabel.GetComponent<TweenScale>().PlayForward();

            // TimeSpan splits the remaining seconds into minutes and seconds, so 175 becomes
            // "02:55".
            TimeSpan timeSpan = TimeSpan.FromSeconds(timerSeconds);
            timerLabel.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);


            // Under one second the round is lost. The retry panel is pushed, and CountDown is
            // cancelled so it does not push the panel again on its next tick.
            if (timerSeconds < 1.0)
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
                CancelInvoke("CountDown");
            }
        }
    }

    /// <summary>
    /// Runs only through the Invoke scheduled after a win. It hides the banner ad, shows
    /// finalObjects and deactivates all gameplay objects.
    /// </summary>
    void OnFinalScreen()
    {
        AdvertisementManager.Instance.HideBannerAd();
        finalObjects.SetActive(true);

        for (int i = 0; i < gameplayObjects.Length; i++)
        {
            gameplayObjects[i].SetActive(false);
        }
    }

    /// <summary>
    /// Handles a wrong drag with the same penalty as a trash tap. For example, 3 seconds left drop
    /// to 0 rather than -2, and the retry panel is pushed.
    /// </summary>
    public void HiddenObjectsDrag()
    {
        Singleton<SoundManager>.Instance.PlayWrongTapSound();

        timerSeconds = Math.Max(timerSeconds - 5.0, 0.0);

        GameObject clone = NGUITools.AddChild(this.gameObject, timeDecrementEffect);
        clone.SetActive(true);

        timerLabel.GetComponent<TweenScale>().ResetToBeginning();
        timerLabel.GetComponent<TweenScale>().PlayForward();

        TimeSpan timeSpan = TimeSpan.FromSeconds(timerSeconds);
        timerLabel.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);


        if (timerSeconds < 1.0)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
            CancelInvoke("CountDown");
        }
    }

    /// <summary>
    /// InvokeRepeating in Start calls this every second until a win or a loss cancels it.
    /// </summary>
    void CountDown()
    {
        timerSeconds -= 1.0;

        TimeSpan timeSpan = TimeSpan.FromSeconds(timerSeconds);
        timerLabel.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);

        // With no penalties, the 180th tick brings 180 down to 0 and ends the round here.
        if (timerSeconds < 1.0)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
            CancelInvoke("CountDown");
        }
    }

    /// <summary>
    /// Spends one hint per click while any remain. From the starting 5, clicks one to four place
    /// the help circle and the fifth shows hintImage instead; after that, only the button tween
    /// plays.
    /// </summary>
    public void OnHintClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        if (hintNumbers > 0.0)
        {
            // Scheduled as soon as a hint is spent, so whichever marker appears is hidden
            // hintTimer seconds later.
            Invoke("HintTimerStart", (float)hintTimer);
            if (hintNumbers > 1.0)
            {
                // If no child is active, no circle is shown, but the hint is still counted as
                // spent below.
                for (int i = 0; i < hintObjectsParent.childCount; i++)
                {
                    if (hintObjectsParent.GetChild(i).gameObject.activeInHierarchy == true)
                    {
                        helpCircle.SetActive(true);
                        // Starting from zero scale lets TweenScale.Begin grow the circle to full
                        // size over one second at the object's position.
                        helpCircle.transform.localScale = Vector3.zero;
                        helpCircle.transform.position = hintObjectsParent.GetChild(i).position;
                        TweenScale.Begin(helpCircle, 1f, Vector3.one);
                        break;
                    }
                }

               
            }
            else
            {
                hintImage.SetActive(true);
            }
            hintNumbers -= 1.0;
            hintNum.text = hintNumbers.ToString();

            GameObject clone = NGUITools.AddChild(this.gameObject, helpDecrementEffect);
            clone.SetActive(true);
        }

        //For hint Button effect
        hintLabel.GetComponent<TweenScale>().ResetToBeginning();
        // Plays even when no hints are left, so the button still reacts at zero.
        hintLabel.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// Hides both markers, since the caller does not track which of them was shown.
    /// </summary>
    void HintTimerStart()
    {
        helpCircle.SetActive(false);
        hintImage.SetActive(false);
    }

    public void OnNextButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // Pops back to the selection screen. SelectionScreenPanel reads isPool2Done there to show
        // this pool's tick.
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
    }

    public void OnHomeButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }
	
	/// <summary>
	/// Shows onButton and hides offButton around the native share call, then the coroutine restores
	/// both sets after one second.
	/// </summary>
	public void OnclickShare() {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        foreach (GameObject go in offButton) {
            go.SetActive(false);
        }
        foreach (GameObject go in onButton) {
            go.SetActive(true);
        }
        Singleton<NativeShareTest>.Instance.OnShare();

        StartCoroutine(DeActivePanels(1f));
    }

    /// <summary>
    /// WaitForSeconds counts scaled time before the two button sets are put back.
    /// </summary>
    IEnumerator DeActivePanels(float duration) {
        yield return new WaitForSeconds(duration);
        foreach (GameObject go in offButton) {
            go.SetActive(true);
        }
        foreach (GameObject go in onButton) {
            go.SetActive(false);
        }
    }
}
