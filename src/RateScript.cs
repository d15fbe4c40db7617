/*
 * Star rating dialog. Tapping a star fills that many stars, and the rate button sends ratings of 3
 * or less to a feedback email and higher ones to the app's store page, logging which path was
 * taken.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {

	public Texture emptyStar;
	public Texture fullStar;
	/// <summary>
	/// Built from starsRoot's children in hierarchy order, so the first child is star one.
	/// </summary>
	List<GameObject> stars;
	public GameObject starsRoot;

	string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;

	/// <summary>
	/// Stays 1 until a star is tapped, so rating without tapping takes the email path.
	/// </summary>
	int currentStars = 1;

	// Use this for initialization
	void Start () 
	{
		stars = new List<GameObject>();

		foreach (Transform star in starsRoot.transform)
		{
			stars.Add(star.gameObject);
		}

		currentStars = 1;
	}

	void DisableAll()
	{
		foreach(GameObject star in stars)
		{
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}

	/// <summary>
	/// Clears every star, then fills the first count. A count larger than the number of stars
	/// throws.
	/// </summary>
	void Enable(int count)
	{
		DisableAll();

		for(int i=0; i < count; i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}

	public void btnStarClicked(GameObject star)
	{
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// Each star's name must be its integer rating, so a star named "4" fills four stars.
		int count = int.Parse(star.gameObject.name);

		Enable(count);

		currentStars = count;
	}

	public void btnNotNow()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
        GameNavigationController.Instance.PopMenu();

	}

	public void btnRate()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
		// One to three stars open an email; four or more open the store.
		if(currentStars <= 3)
		{
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
			SendEmail();
		}
		else
		{
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
			Application.OpenURL(rateUsURL);
		}
	}

	private void SendEmail()
	{
		string email = "feedback@gamestudio.example";
		string subject = MyEscapeURL("Deficiencies in " + Constants.GAME_NAME );
		string body = MyEscapeURL("Hello! Following is what I think can improve the game " + Constants.GAME_NAME +
		                          "\n\nSent from Android");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	private string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}


}
