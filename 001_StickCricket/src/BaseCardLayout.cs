/*
 * Holds the UI references for a single card: its button, artwork and border images, name, type,
 * description, level and count texts, a count fill bar, an upgrade arrow, amount and added texts,
 * and a maxed object. It carries no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BaseCardLayout : MonoBehaviour
{
    public Button _CardButton;

    public Image _CardDisplayImage;
    public Image _CardBorderImage;

    public TextMeshProUGUI _CardNameText;
    public TextMeshProUGUI _CardTypeText;
    public TextMeshProUGUI _CardDescriptionText;
    public TextMeshProUGUI _CardLevelText;
    public TextMeshProUGUI _CardCountText;

    public Image _CardCountFillBar;

    public GameObject ReadyToUpgradeArrow;

    public TextMeshProUGUI AmountText;
    public TextMeshProUGUI AddedText;

    public GameObject CardMaxedObject;
}
