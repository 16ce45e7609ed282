/*
 * Holds the between-overs screen: player and opponent score panels, a bowler select panel, and a
 * comparison area with bowler and bat parents, an effectiveness graph, a fill bar and a centre
 * bar. It also holds a timer text with a radial image, a bowler select animation, an over text,
 * and five ball-type fills each for bowler and batter.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OverInterstitialScreenLayout : MonoBehaviour
{
	[Header("Scores")]
	public HeadToHeadPlayerPanelLayout PlayerPanelLayout;
	public HeadToHeadPlayerPanelLayout OpponentPanelLayout;

	[Header("Bowler Select")]
	public GameObject _BowlerSelectPanelObj;

	[Header("Comparison Panel")]
	public GameObject _CurrentComparisonBowlerParentObj;
	public GameObject _CurrentComparisonBatParentObj;
	public EffectivenessGraphLayout EffectivenessGraphLayout;

	[Space]
	public Image ComparisonFillBar;
	public RectTransform ComparisonCentreBar;
	/// <summary>
	/// Two numbers that the field name calls the centre bar's x min and max; this class only stores
	/// them.
	/// </summary>
	public Vector2 ComparisonCentreBarXMinMax;

	[Header("Other details")]
	public TextMeshProUGUI _TimertextTextmeshprougui;
	public Image TimerRadialImage;
	public UIAnimation BowlerSelectAnimation;
	public TextMeshProUGUI OverText;

	[Header("BowlerStatsBars")]
	public Image BowlerSpinFill;
	public Image BowlerSlowFill;
	public Image BowlerMediumFill;
	public Image BowlerFastFill;
	public Image BowlerSwingFill;

	[Header("BatterStatsBars")]
	public Image BatterSpinFill;
	public Image BatterSlowFill;
	public Image BatterMediumFill;
	public Image BatterFastFill;
	public Image BatterSwingFill;
}
