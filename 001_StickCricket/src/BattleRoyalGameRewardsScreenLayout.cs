/*
 * Caches references to the widgets of the battle royale rewards screen prefab, looked up once by
 * hierarchy path under the given root so views can write to them without searching the hierarchy
 * again. It holds the top consumable counters, a six-row table of per-place coin and trophy
 * rewards, the result texts, the won and lost panels, the continue button and the container that
 * reward particles are placed under.
 */
using UnityEngine;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class BattleRoyalGameRewardsScreenLayout 
{
	/// <summary>
	/// Each path is resolved relative to the root's transform. Transform.Find returns null for a
	/// path that does not exist, so the chained GetComponent or gameObject access then throws a
	/// NullReferenceException. The prefab's child names and nesting must therefore match these
	/// strings exactly, and renaming or moving a child in the prefab means updating the string
	/// here.
	/// </summary>
	public BattleRoyalGameRewardsScreenLayout(GameObject layoutGameObject)
	{
		_consumablestrophiesamounttextTextmeshprougui = layoutGameObject.transform.Find("TopConsumablesPanel/Trophies/ConsumablesTrophiesAmountText").GetComponent<TMPro.TextMeshProUGUI>();
		_consumablessoftamounttextTextmeshprougui = layoutGameObject.transform.Find("TopConsumablesPanel/GotoSoftShopButton/ConsumablesSoftAmountText").GetComponent<TMPro.TextMeshProUGUI>();
		// The six star and reward text pairs form one row per finishing place, first to sixth, in
		// the per-place rewards table.
		_startext1Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/StarText1").GetComponent<TMPro.TextMeshProUGUI>();
		_startext2Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/StarText2").GetComponent<TMPro.TextMeshProUGUI>();
		_startext3Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/StarText3").GetComponent<TMPro.TextMeshProUGUI>();
		_startext4Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/StarText4").GetComponent<TMPro.TextMeshProUGUI>();
		_startext5Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/StarText5").GetComponent<TMPro.TextMeshProUGUI>();
		_startext6Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/StarText6").GetComponent<TMPro.TextMeshProUGUI>();
		_rewardtext1Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/RewardText1").GetComponent<TMPro.TextMeshProUGUI>();
		_rewardtext2Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/RewardText2").GetComponent<TMPro.TextMeshProUGUI>();
		_rewardtext3Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/RewardText3").GetComponent<TMPro.TextMeshProUGUI>();
		_rewardtext4Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/RewardText4").GetComponent<TMPro.TextMeshProUGUI>();
		_rewardtext5Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/RewardText5").GetComponent<TMPro.TextMeshProUGUI>();
		_rewardtext6Textmeshprougui = layoutGameObject.transform.Find("RewardsPanel/LevelInfoPanel/LevelRewards/RewardText6").GetComponent<TMPro.TextMeshProUGUI>();
		// The lost and won panels are kept as GameObjects rather than components because callers
		// only switch them on and off.
		_lostpanelGameobject = layoutGameObject.transform.Find("RewardsPanel/LostPanel").gameObject;
		_wonpanelGameobject = layoutGameObject.transform.Find("RewardsPanel/WonPanel").gameObject;
		_placetextTextmeshprougui = layoutGameObject.transform.Find("RewardsPanel/PlaceText").GetComponent<TMPro.TextMeshProUGUI>();
		_trophiesrewardstextTextmeshprougui = layoutGameObject.transform.Find("RewardsPanel/TrophiesRewardsText").GetComponent<TMPro.TextMeshProUGUI>();
		_softrewardstextTextmeshprougui = layoutGameObject.transform.Find("RewardsPanel/SoftRewardsText").GetComponent<TMPro.TextMeshProUGUI>();
		_bonusrewardstextTextmeshprougui = layoutGameObject.transform.Find("RewardsPanel/BonusRewardsText").GetComponent<TMPro.TextMeshProUGUI>();
		// The continue button is the only interactive widget looked up here.
		_continuebuttonButton = layoutGameObject.transform.Find("ContinueButton").GetComponent<UnityEngine.UI.Button>();
		// Reward particle clones are reparented under this object, so it sets where they appear on
		// screen.
		_rewardPartclesParent = layoutGameObject.transform.Find("PrizesSpawnPanel").gameObject;
	}

	/// <summary>
	/// Every property is assigned only in the constructor and has a private setter, so each
	/// reference stays fixed for the life of the layout object.
	/// </summary>
	public TMPro.TextMeshProUGUI _consumablestrophiesamounttextTextmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _consumablessoftamounttextTextmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _startext1Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _startext2Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _startext3Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _startext4Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _startext5Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _startext6Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _rewardtext1Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _rewardtext2Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _rewardtext3Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _rewardtext4Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _rewardtext5Textmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _rewardtext6Textmeshprougui { get; private set; }
	public UnityEngine.GameObject _lostpanelGameobject { get; private set; }
	public UnityEngine.GameObject _wonpanelGameobject { get; private set; }
	public TMPro.TextMeshProUGUI _placetextTextmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _trophiesrewardstextTextmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _softrewardstextTextmeshprougui { get; private set; }
	public TMPro.TextMeshProUGUI _bonusrewardstextTextmeshprougui { get; private set; }
	public UnityEngine.UI.Button _continuebuttonButton { get; private set; }
	public UnityEngine.GameObject _rewardPartclesParent { get; private set; }
}
