/*
 * Builds a new dictionary of four pool items keyed "0" to "3", all with the same name, currency
 * type and 0 value.
 */
using System.Collections.Generic;

public static class DataProvider {

	public static Dictionary<string, BaseItem> GetPoolDictionary()
	{
		Dictionary<string, BaseItem> poolDictionary = new Dictionary<string, BaseItem> ();

		// Each key repeats the item's first argument; the last flag is false for "0" and "1" and
		// true for "2" and "3".
		poolDictionary.Add ("0",new BaseItem("0","Pool",BaseItem.CurrencyType.Default,0.00F,false));
		poolDictionary.Add ("1",new BaseItem("1","Pool",BaseItem.CurrencyType.Default, 0.00F,false));
		poolDictionary.Add ("2",new BaseItem("2","Pool",BaseItem.CurrencyType.Default,0.00F,true));
		poolDictionary.Add ("3",new BaseItem("3","Pool",BaseItem.CurrencyType.Default, 0.00F,true));

		return poolDictionary;
	}
}
