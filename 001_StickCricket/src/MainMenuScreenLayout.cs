using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds the main menu: five navigation buttons, and a free soft currency button with an amount
/// text and a not-available object. It also holds a daily deal timer, a milestone button, card and
/// kit indicators, and gacha objects with runs scored texts.
/// </summary>
public class MainMenuScreenLayout : MonoBehaviour
{
    [Header("Navigation buttons")]
    public Button PlayButton;
    public Button AvatarButton;
    public Button StoreButton;
    public Button CardsButton;
    public Button SettingsButton;

    [Space]
    public Button FreeSoftAvailableButton;
    public TextMeshProUGUI FreeSoftAmountText;

    public GameObject FreeSoftNotAvailableObject;

    public TextMeshProUGUI DailyDealTimeLeftText;

    public Button MilestonePathButton;
    public GameObject CardIndicator;
    public GameObject KitIndicator;

    [Header("Gacha")]
    public GameObject GachaParent;
    public GameObject RunsGachaAnimationObject;

    /// <summary>
    /// The runs text and its shadow are separate components, so each must be set on its own.
    /// </summary>
    public TextMeshProUGUI RunsScoredText;
    public TextMeshProUGUI RunsScoredShadowText;
}
