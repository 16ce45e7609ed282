/*
 * Finds the shop's currency and daily buttons under the given root's Buttons node at construction;
 * a missing node throws there.
 */
using UnityEngine;
using UnityEngine.UI;

internal class ShopScreenLayout
{
    public ShopScreenLayout(GameObject layoutGameObject)
    {
        _currencyButton = layoutGameObject.transform.Find("Buttons/Currency").GetComponent<Button>();
		_dailyButton = layoutGameObject.transform.Find("Buttons/Daily").GetComponent<Button>();
    }

    public Button _currencyButton { get; private set; }
	public Button _dailyButton { get; private set; }
}
