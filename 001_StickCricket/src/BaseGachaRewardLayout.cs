/*
 * Holds the amount and total amount texts and a total tick animation for a gacha reward display.
 */
using UnityEngine;
using TMPro;

public class BaseGachaRewardLayout : MonoBehaviour
{
	public TextMeshProUGUI AmountText;
	public TextMeshProUGUI TotalAmountText;

	public UIAnimation TotalTickAnimation;
}
