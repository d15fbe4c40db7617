/*
 * Level selection screen. On Start it hides the banner, requests a menu ad, shows a tick for each
 * pool GameManager marks done and hides the lock icon of each unlocked pool. Clicking a pool
 * either pushes its gameplay panel or, when it is locked, hands the item to InAppPurchases and
 * opens the unlock popup.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{

    /// <summary>
    /// Set on every pool click. For a locked pool, it is passed to InAppPurchases before the popup
    /// opens.
    /// </summary>
    private BaseItem itemToUnlock;

    public GameObject[] levels;

    /// <summary>
    /// Each tick is shown only when the matching isPoolNDone flag is set in GameManager.
    /// </summary>
    public GameObject tick1;
    public GameObject tick2;
    public GameObject tick3;
    public GameObject tick4;


    public GameObject[] poolInGrids;

    // Use this for initialization
    void Start()
    {
        GoogleAnalytics.LogScreenView("Makeover Screen");

        AdvertisementManager.Instance.HideBannerAd();
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);

        if(Singleton<GameManager>.Instance.isPool1Done == true)
        {
            tick1.SetActive(true);
        }
        if(Singleton<GameManager>.Instance.isPool2Done == true)
        {
            tick2.SetActive(true);
        }
        if(Singleton<GameManager>.Instance.isPool3Done == true)
        {
            tick3.SetActive(true);
        }
        if(Singleton<GameManager>.Instance.isPool4Done == true)
        {
            tick4.SetActive(true);
        }

        InitializePoolArray();
    }

    //  For showing Lock icon on locked pool 
    public void InitializePoolArray()
    {
        int i = 0;
        // i counts every key, locked or not, so the i-th key matches poolInGrids[i]. This relies
        // on poolDictionary giving its keys in grid order, and on there being no more keys than
        // grid entries.
        foreach(string key in Singleton<GameManager>.Instance.poolDictionary.Keys)
        {
            if (Singleton<GameManager>.Instance.poolDictionary[key].isLocked == false)
            {
                // Child 0 of each grid entry is its lock icon, which is only ever hidden here and
                // never shown again.
                poolInGrids[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    public void ONPoolButtonClicked(GameObject poolObject)
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // The clicked object's name is its pool key, "0" to "3", used both for the lookup and the
        // panel choice below.
        itemToUnlock = Singleton<GameManager>.Instance.poolDictionary[poolObject.name];

        if (Singleton<GameManager>.Instance.poolDictionary[poolObject.name].isLocked == false)
        {
            // Unlocked pools whose names fall outside "0" to "3" push nothing.
            if (poolObject.name == "0")
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Pool1);
            }
            else if (poolObject.name == "1")
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Pool2);
            }
            else if (poolObject.name == "2")
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Pool3);
            }
            else if (poolObject.name == "3")
            {
                GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Pool4);
            }
        }
        else
        {
            Singleton<InAppPurchases>.Instance.itemToUnlock = itemToUnlock;
            Singleton<InAppPurchases>.Instance.itemToUnlockText = itemToUnlock.itemName;
            // The pool's name and texture go along with the item, taken from the clicked object's
            // UITexture.
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = poolObject.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopup);
        }
    }

    public void EnableCenterChild(GameObject grid)
    {
        // Turns on UICenterOnChild for the given grid.
        grid.GetComponent<UICenterOnChild>().enabled = true;
    }


    private void UpdateUIChanges()
    {
        // Repeats the lock-icon pass; since it only hides icons, it cannot show a lock again.
        InitializePoolArray();
    }
}
