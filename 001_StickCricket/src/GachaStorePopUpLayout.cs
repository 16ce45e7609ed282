/*
 * Holds a gacha store popup: close and purchase buttons, name, stadium and cost texts, texts for
 * cards, coins, rare and epic cards earned, and the gacha image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GachaStorePopUpLayout : MonoBehaviour
{
    public Button CloseButton;
    public Button PurchaseButton;

    public TextMeshProUGUI NameText;
    public TextMeshProUGUI StadiumNameText;
    public TextMeshProUGUI CostText;

    public TextMeshProUGUI CardsEarnedText;
    public TextMeshProUGUI CoinsEarnedText;
    public TextMeshProUGUI RareCardsEarnedText;
    public TextMeshProUGUI EpicCardsEarnedText;

    public Image GachaSprite;
}
