/*
 * Holds game-wide state on one object kept across scene loads: the pool completion flags, the
 * score, the pause and sound flags, and the pool dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager> {

	public bool isPool1Done;
	public bool isPool2Done;
	public bool isPool3Done;
	public bool isPool4Done;
	public Player player;
	public bool onUnlockCharacterClicked;
	public int score;
	public bool isPaused ;
	public bool isSoundPaused ;
	public Dictionary<string,BaseItem> poolDictionary ;
	
	public void PauseGame()
	{
		isPaused = true;
		// A time scale of 0 halts scaled time and physics; UnPauseGame sets it back to 1.
		Time.timeScale = 0;
	}
	
	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1;
		
	}
	
	// Use this for initialization
	void Awake () {

		// A duplicate tagged manager destroys itself, but Destroy is deferred, so the rest of
		// Awake still runs for it.
		if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}

		Singleton<GameManager>.Instance.isSoundPaused = false ;
		poolDictionary = DataProvider.GetPoolDictionary ();

	}
	
	public void OnDestroy() {

	
		if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
		{
			applicationIsQuitting = true;
		}
		
	}

	public void ShowMoreApps()
	{
		if( ChartboostSDK.Chartboost.hasMoreApps(ChartboostSDK.CBLocation.Default))
			ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
	}
}
