/*
 * Holds one soft currency shop entry: price and amount texts, a purchase button and an icon image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SoftCurrencyShopItemLayout : MonoBehaviour
{
    public TextMeshProUGUI PriceText;
    public Button PurchaseButton;

    public TextMeshProUGUI AmountText;
    public Image SoftIconImage;
}
