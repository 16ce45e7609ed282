/*
 * Holds the gacha area: slot objects with their drop animations, and daily free waiting and ready
 * panels with a collect button and countdown. It also holds a runs panel with its fill bar, text
 * and collect button, and an inactive free button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GachaLayout : MonoBehaviour
{
    public GameObject[] Slots;

	public GameObject DailyFreeWaitingPanel;
	public GameObject DailyFreeReadyPanel;
	public Button DailyFreeCollectButton;
	public TextMeshProUGUI DailyFreeCountdownText;

	public GameObject RunsReadyPanel;
	public Image RunsFillBarImage;
	public TextMeshProUGUI RunsText;
	public Button CollectRunsButton;

	/// <summary>
	/// This array is separate from Slots, and nothing here keeps the two the same length.
	/// </summary>
	public UIAnimation[] SlotDropAnimation;
	public Button InactiveFreeButton;
}
