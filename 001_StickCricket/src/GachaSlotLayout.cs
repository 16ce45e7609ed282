/*
 * Holds one gacha slot as four state objects: empty, has box not unlocking, unlocking and
 * unlocked. The last three each have their own name and stadium texts, box image and button, and
 * the unlocking state adds countdown and fast unlock texts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GachaSlotLayout : MonoBehaviour
{
	public GameObject EmptyState;
	public GameObject HasBoxNotUnlockingState;
	public GameObject UnlockedState;
	public GameObject UnlockingState;

	[Header("Has Box Not Unlocking")]
	public TextMeshProUGUI HasBoxNotUnlockingNameText;
	public TextMeshProUGUI HasBoxNotUnlockingStadiumText;
	public Button StartUnlockingButton;
	public Image HasBoxNotUnlockingBoxImage;

	[Header("Box Unlocking")]
	public TextMeshProUGUI BoxUnlockingNameText;
	public TextMeshProUGUI BoxUnlockingStadiumText;
	public TextMeshProUGUI BoxUnlockingCountDownText;

	/// <summary>
	/// The text and its shadow are separate components, so setting one does not change the other.
	/// </summary>
	public TextMeshProUGUI BoxUnlockingFastUnlockText;
	public TextMeshProUGUI BoxUnlockingFastUnlockTextShadow;
	public Button FastTrackBoxButton;
	public Image BoxUnlockingBoxImage;

	[Header("Box Unlocked")]
	public TextMeshProUGUI BoxUnlockedNameText;
	public TextMeshProUGUI BoxUnlockedStadiumText;
	public Button OpenBoxButton;
	public Image BoxUnlockedBoxImage;
}
