using UnityEngine;

/// <summary>
/// The store: a buy button for each pool, named by its key in GameManager.poolDictionary.
/// </summary>
public class StorePanel : BasePanel
{
	public void OnBuyButtonClicked(GameObject poolButton)
	{
		SoundManager.Instance.PlayButtonClickSound();
		InAppPurchases.Instance.BuyItem(GameManager.Instance.poolDictionary[poolButton.name]);
	}

	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
	}
}
