/*
 * Holds a matchup intro split into player and opponent sides. Each side shows its own name, the
 * other side's bowler card parent and names, its own bat card parent and description, and a fill
 * bar with a centre bar.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HeadToHeadIntroScreenLayout : MonoBehaviour
{
	[Header("Player Panel Side")]
	public TextMeshProUGUI PlayerNameText;
	public GameObject _OpponentBowlerCardParent;
	public TextMeshProUGUI OpponentBowlerFirstNameText;
	public TextMeshProUGUI OpponentBowlerLastNameText;
	public GameObject PlayerBatCardParent;
	public TextMeshProUGUI PlayerBatDescriptionText;

	public Image PlayerSideFillBar;
	public RectTransform PlayerCentreBar;
	/// <summary>
	/// Stores two numbers that the field name calls the centre bar's x min and max; this class only
	/// stores them.
	/// </summary>
	public Vector2 PlayerCentreBarXMinMax;


	[Header("Opponent Panel Side")]
	public TextMeshProUGUI OpponentNameText;
	public GameObject _PlayerBowlerCardParent;
	public TextMeshProUGUI PlayerBowlerFirstNameText;
	public TextMeshProUGUI PlayerBowlerLastNameText;
	public GameObject OpponentBatCardParent;
	public TextMeshProUGUI OpponentBatDescriptionText;

	public Image OpponentSideFillBar;

	public RectTransform OpponentCentreBar;
	public Vector2 OpponentCentreBarXMinMax;
}
