/*
 * Popup showing the name and texture of the item just unlocked, both read from InAppPurchases,
 * which fades out and pops itself.
 */
using UnityEngine;

public class CongratzPopup : BasePanel
{
    public UITexture imageHolder;
    public UILabel imageName;
	void Start ()
	{
        imageName.text = InAppPurchases.Instance.itemToUnlockText;
        imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
        imageHolder.MakePixelPerfect();
        // Caps the longer side at 290 and lets the other side follow the aspect ratio; a 580x400
        // texture becomes 290 wide and about 200 high.
        if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width)
        {
            if (InAppPurchases.Instance.itemToUnlockTexture.height>290)
            {
                imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                imageHolder.height = 290;
            }
        }
        else
        {
            if (InAppPurchases.Instance.itemToUnlockTexture.width > 290)
            {
                imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                imageHolder.width = 290;
            }
        }
        
        // Fades after five seconds, and HidePopup pops the panel one second after that.
        Invoke("HidePopup", 5f);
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
