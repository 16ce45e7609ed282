/*
 * Holds a profile screen: a flag image with a change button, a name input field, and texts for
 * earnings, sixes, highest score, matches played and won, and balls faced.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerProfileDisplayScreenLayout : MonoBehaviour
{
	public Image FlageImage;
	public Button ChangeFlagButton;
	public TMP_InputField NameInputField;

	public TextMeshProUGUI CareerEarningsText;
	public TextMeshProUGUI TotalsSixesText;
	public TextMeshProUGUI HighestScoreText;
	public TextMeshProUGUI MatchesPlayedText;
	public TextMeshProUGUI MatechedWonText;
	public TextMeshProUGUI BallsFacedText;
}
