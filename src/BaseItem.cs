/*
 * Describes a purchasable item by id, name, currency and price, and keeps its lock state in
 * PlayerPrefs rather than in a field, so that state persists between sessions.
 */
using UnityEngine;

public class BaseItem
{
    public enum CurrencyType
    {
        Default = 0,
        XP,
        Coins,
        Gems
    }

    public string id;
    public string itemName;
    public CurrencyType currencyType;
    public float price;
    public bool isLocked
    {
        get
        {
            // The key is id, an underscore, then itemName; an item with nothing saved under that
            // key reads as locked.
            if (PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        set
        {
            // Once "False" is stored, setting true writes nothing, so an unlocked item stays
            // unlocked.
            if (PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0 && value)
            {
                PlayerPrefs.SetString(id + "_" + itemName, "True");
            }
            else if (!value)
            {
                PlayerPrefs.SetString(id + "_" + itemName, "False");
            }
        }
    }

    
    public BaseItem()
    {

    }

    public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked)
    {
        this.id = id;
        this.itemName = itemName;
        this.currencyType = currencyType;
        this.price = price;
        this.isLocked = isLocked;

    }

}
