/*
 * Holds one hard currency shop entry: price and amount texts, a purchase button and an icon image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HardCurrencyShopItemLayout : MonoBehaviour
{
    public TextMeshProUGUI PriceText;
    public Button PurchaseButton;

    public TextMeshProUGUI AmountText;
    public Image SoftIconImage;
}
