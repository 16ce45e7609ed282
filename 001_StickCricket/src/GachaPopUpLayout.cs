/*
 * Holds a box popup: fast-track and start-unlock panels with their cost texts and buttons, and
 * panels for whether a box is unlocking. It also holds a close button, level, name and countdown
 * texts, and the box image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GachaPopUpLayout : MonoBehaviour
{
    public GameObject FastTrackPanel;
    public Button FastTrackButton;

    public GameObject StartUnlockPanel;
    public TextMeshProUGUI StartUnlockCostText;
    public Button UnlockButton;

    public GameObject IsBoxUnlockingPanel;
	public GameObject IsNotBoxUnlockingPanel;

    public Button CloseButton;

    public TextMeshProUGUI LevelText;
    public TextMeshProUGUI NameText;
    public TextMeshProUGUI FastTrackCostText;
    public TextMeshProUGUI CountdownTimerText;
    public Image BoxSprite;
}
