using UnityEngine;

/// <summary>
/// Holds the item that the selection screen offers to unlock, and unlocks items once they are
/// watched for or bought.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases>
{
	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	/// <summary>
	/// Unlocks itemToUnlock, refreshes the lock icons of the selection screen if it is open, and
	/// pushes the popup that shows what was unlocked.
	/// </summary>
	public void UnlockItem(GameNavigationController.GameState popup)
	{
		itemToUnlock.isLocked = false;
		SelectionScreenPanel selectionScreen = (SelectionScreenPanel)FindObjectOfType(typeof(SelectionScreenPanel));
		if (selectionScreen != null)
		{
			selectionScreen.gameObject.SendMessage("UpdateUIChanges");
		}
		GameNavigationController.Instance.PushPanel(popup);
	}

	/// <summary>
	/// Buys the item through the store's billing; it unlocks only once it is paid for.
	/// </summary>
	public void BuyItem(BaseItem item)
	{
		Billing.Purchase(Constants.GAME_BUNDLE_ID + ".pool" + item.id, delegate
		{
			itemToUnlock = item;
			UnlockItem(GameNavigationController.GameState.StoreCongratzPopup);
		});
	}
}
