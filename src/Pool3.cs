/*
 * Plays a single timed hidden-object round whose score is shared through GameManager. Correct taps
 * raise that score, and wrong taps or drags take five seconds from the same timer that CountDown
 * lowers each second. Under one second on that timer pushes RetryPanel and cancels CountDown.
 * Exceeding itemToFind sets isPool3Done, cancels the countdown, pushes the congratulation panel
 * and schedules OnFinalScreen half a second later. Hints draw on a fixed stock of five, placing a
 * growing circle on an active object and falling back to hintImage for the last one.
 */
using UnityEngine;
using System.Collections;
using System;

public class Pool3 : BasePanel {

    /// <summary>
    /// Finds needed are itemToFind + 1, because the check is score &gt; itemToFind.
    /// </summary>
    public int itemToFind;

    public GameObject GreenTrash;

    public UILabel timerLabel;
    public UILabel scoreLabel;
    /// <summary>
    /// Each entry lines up with a hidden object whose name is its index, and is greyed out when
    /// that object is found.
    /// </summary>
    public UIButton[] scrollObject;

    public GameObject hintImage;

    public UILabel hintNum;

    /// <summary>
    /// Scanned in child order for the first object still active in the hierarchy, which the help
    /// circle then marks.
    /// </summary>
    public Transform hintObjectsParent;

    public GameObject helpCircle;

    public GameObject helpDecrementEffect;

    public GameObject timeDecrementEffect;
    public GameObject scoreIncrementEffect;

    public GameObject hintLabel;

    public GameObject finalObjects;

    /// <summary>
    /// Switched off by OnFinalScreen when the final objects appear.
    /// </summary>
    public GameObject[] gameplayObjects;

    /// <summary>
    /// Round time in seconds, from 180. It drops 1 per CountDown tick and 5 per mistake, never
    /// below 0.
    /// </summary>
    private double timerSeconds = 180.0;

    /// <summary>
    /// How long a hint marker stays up before HintTimerStart clears it.
    /// </summary>
    private double hintTimer = 3.0;

    /// <summary>
    /// Remaining hints, starting at 5 and displayed through hintNum.
    /// </summary>
    private double hintNumbers = 5.0;

	/// <summary>
	/// offButton and onButton swap visibility for one second during a share.
	/// </summary>
	public GameObject[] offButton;

	public GameObject[] onButton;

    // Use this for initialization
    void Start () {
        AdvertisementManager.Instance.ShowBannerAd();
        GoogleAnalytics.LogScreenView("Pool Three");
        // No initial delay, so CountDown runs immediately and 180 is already 179 when the first
        // frame draws.
        InvokeRepeating("CountDown",0,1);
        // GameManager is shared by every round, so the score starts from zero here.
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
    /// Only two tags are handled. "hiddenobjects" adds to the score, "trashobjects" costs time, and
    /// other tags just play the click sound.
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


            // The timer is cancelled before the congratulation panel is pushed, so it cannot later
            // push the retry panel.
            if (Singleton<GameManager>.Instance.score > itemToFind)
            {
                Singleton<GameManager>.Instance.isPool3Done = true;
                CancelInvoke("CountDown");
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratulationPanel);
                Singleton<GameManager>.Instance.score = 0;

                // OnFinalScreen waits half a second so the congratulation panel shows first.
                Invoke("OnFinalScreen", 0.5f);
            }
            
            // int.Parse needs the hidden object's name to be a number within scrollObject, such as
            // "3"; otherwise it throws before the object is hidden.
            scrollObject[int.Parse(hiddenObject.name)].GetComponent<UISprite>().color = Color.grey;

           
            // An inactive object cannot be tapped again, and the hint scan passes over it if it
            // sits under hintObjectsParent.
            hiddenObject.SetActive(false);

           
        }
        else if (hiddenObject.tag == "trashobjects")
        {
            Singleton<SoundManager>.Instance.PlayWrongTapSound();
            // Costs five seconds with a floor of zero; for example, 4 left becomes 0.
            timerSeconds = Math.Max(timerSeconds - 5.0, 0.0);

            GameObject clone = NGUITools.AddChild(this.gameObject, timeDecrementEffect);
            clone.SetActive(true);

            timerLabel.GetComponent<TweenScale>().ResetToBeginning();
            timerLabel.GetComponent<TweenScale>().PlayForward();

            // For example, 125 seconds displays as "02:05".
            TimeSpan timeSpan = TimeSpan.FromSeconds(timerSeconds);
            timerLabel.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);


            // Wrong taps can bring the timer down to zero; under 1.0 ends the round and stops
            // CountDown from repeating the retry push.
            if (timerSeconds < 1.0)
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
                CancelInvoke("CountDown");
            }
        }
    }

    /// <summary>
    /// Invoked once after a win. It removes the banner ad and replaces the gameplay objects with
    /// finalObjects.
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
    /// A wrong drag uses the same five-second penalty and loss check as a trash tap.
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
    /// Runs every second from Start until it is cancelled on a win or a loss.
    /// </summary>
    void CountDown()
    {
        timerSeconds -= 1.0;

        TimeSpan timeSpan = TimeSpan.FromSeconds(timerSeconds);
        timerLabel.text = string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);

        // Sub-second time means the round is lost; cancelling stops the retry panel from being
        // pushed again on the next tick.
        if (timerSeconds < 1.0)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RetryPanel);
            CancelInvoke("CountDown");
        }
    }

    /// <summary>
    /// Each click spends one of the five hints. The first four use the circle and the last uses
    /// hintImage. At zero, the click only plays the sound and the button tween.
    /// </summary>
    public void OnHintClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        if (hintNumbers > 0.0)
        {
            // Set up as soon as the hint is spent, so the circle or image disappears hintTimer
            // seconds later.
            Invoke("HintTimerStart", (float)hintTimer);

            if (hintNumbers > 1.0)
            {
                for (int i = 0; i < hintObjectsParent.childCount; i++)
                {
                    if (hintObjectsParent.GetChild(i).gameObject.activeInHierarchy == true)
                    {
                        helpCircle.SetActive(true);
                        // The circle starts at zero scale and grows to full size over one second
                        // on the chosen object.
                        helpCircle.transform.localScale = Vector3.zero;
                        helpCircle.transform.position = hintObjectsParent.GetChild(i).position;
                        TweenScale.Begin(helpCircle, 1f, Vector3.one);
                        // Only the first active child is marked.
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
        // Runs even with no hints left.
        hintLabel.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// Clears both markers regardless of which one this hint showed.
    /// </summary>
    void HintTimerStart()
    {
        helpCircle.SetActive(false);
        hintImage.SetActive(false);
    }

    public void OnNextButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
    }

    public void OnHomeButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
    }
	
    /// <summary>
    /// Swaps the button sets for the native share call; DeActivePanels undoes the swap after one
    /// second.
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
    /// Waits duration seconds of scaled time, then restores offButton and hides onButton.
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
