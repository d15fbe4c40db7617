/*
 * Closes itself: five seconds after Start it plays its TweenAlpha, and one second after that it
 * pops itself off the navigation stack.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel {

	// Use this for initialization
	void Start () {
        Invoke("HidePopup", 5);
	}

    void HidePopup()
    {
        gameObject.GetComponent<TweenAlpha>().PlayForward();
        Invoke("PopPanel", 1f);
    }
    
    void PopPanel()
    {
        GameNavigationController.Instance.PopMenu();
    }
    
}
