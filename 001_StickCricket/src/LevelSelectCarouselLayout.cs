/*
 * Holds one stadium entry in a level select carousel: title image, trophy cap fill and texts,
 * stadium icon, and soft win and entry texts. It also holds ad and info buttons, locked and
 * unlocked objects, a coloured panel, and the stadium title and unlock requirement texts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelSelectCarouselLayout : MonoBehaviour
{
    public Image TitleImage;

    public Image TrophyCapFill;
    public TextMeshProUGUI TrophyCapText;
    public TextMeshProUGUI TrophyWinText;
    public TextMeshProUGUI TrophyLoseText;

    public Image StadiumIcon;
    public TextMeshProUGUI SoftWinText;
    public TextMeshProUGUI SoftEntryText;
    public Button AdWatchButton;
    public Button InfoButton;

    public GameObject LockedGameObject;
    public GameObject UnlockedGameObject;
    public Image ColoredPanel;
	public TextMeshProUGUI StadiumTitleText;
	public TextMeshProUGUI TrophiesNeededToUnlockText;
}
