/*
 * Extends the shared card detail popup with bowler-specific references: name, special ball and
 * accuracy texts, and fill images for special ball odds, timing difficulty and ball speed range,
 * each with its next-level counterpart. It also holds per-ball-type fills at current, upgrade and
 * max levels.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BowlerCardDetailPopupLayout : BaseCardDetailPopupLayout
{
	[Header("Bowler card specifics")]
    public TextMeshProUGUI BowlerNameText;
	public TextMeshProUGUI SpecialBallText;
	public TextMeshProUGUI AccuracyText;

	public Image SpecialBallOddsFillImage;
	public Image TimingDifficultyFillImage;
	public Image BallSpeedRangeFillImage;

	/// <summary>
	/// Each next-level image pairs with a current fill declared above, and the text beside it shows
	/// that same stat.
	/// </summary>
	public Image SpecialBallOddsFillNextLevelImage;
	public TextMeshProUGUI SpecialBallOddsText;
	public Image TimingDifficultyFillNextLevelImage;
	public TextMeshProUGUI TimingDifficultyText;
	public Image BallSpeedRangeFillNextLevelImage;
	public TextMeshProUGUI BallSpeedRangeText;

	public Image CurrentSpinFill;
	public Image CurrentFastFill;
	public Image CurrentSwingFill;
	public Image CurrentSlowFill;
	public Image CurrentMediumFill;

	public Image UpgradeSpinFill;
	public Image UpgradeFastFill;
	public Image UpgradeSwingFill;
	public Image UpgradeSlowFill;
	public Image UpgradeMediumFill;

	public Image MaxSpinFill;
	public Image MaxFastFill;
	public Image MaxSwingFill;
	public Image MaxSlowFill;
	public Image MaxMediumFill;
}
