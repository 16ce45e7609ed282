/*
 * Extends the shared card detail popup with bat-specific references: special shot and timing
 * improvement texts, fill images for their current and next-level values, and per-ball-type fills
 * at current, upgrade and max levels. It also holds an effectiveness graph.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BatCardDetailPopupLayout : BaseCardDetailPopupLayout
{
	[Header("Bat card specifics")]
	public TextMeshProUGUI SpecialShotText;
	public Image SpecialShotOddsFillImage;
	public Image SpecialShotOddsFillNextLevelImage;
	public TextMeshProUGUI SpecialShotOddsText;

	public Image TimingImprovementFillImage;
	public Image TimingImprovementFillNextLevelImage;
	public TextMeshProUGUI TimingImprovementText;

	/// <summary>
	/// Five fills per tier, one per ball type; the Upgrade and Max sets repeat the same five types
	/// in the same order.
	/// </summary>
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

	public EffectivenessGraphLayout EffectivenessGraphLayout;
}
