/*
 * Holds one shop entry for a box: its image, its price, name and stadium texts, and its purchase
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BoxShopItemLayout : MonoBehaviour
{
	public Image BoxImage;
	public TextMeshProUGUI PriceText;
	public TextMeshProUGUI NameText;
	public TextMeshProUGUI StadiumText;
	public Button PurchaseButton;
}
