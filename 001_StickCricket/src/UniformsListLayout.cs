/*
 * Resolves the tiered uniform swatch list under a ScrollView in the given root once, at
 * construction. Tiers 4 to 2 each give a swatch container and two kinds of locked overlay, while
 * tier 1 gives only a container. Any missing path throws in the constructor. The properties keep
 * these references because nothing else sets them.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class UniformsListLayout
{    
    public UniformsListLayout(GameObject layoutGameObject)
    {
        // The property names match ChangePlayerUniformScreenLayout, but these paths start at
        // ScrollView rather than UniformsList, so the two types fit differently shaped roots.
        _tier4SwatchContainer = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier4/SwatchContainer").GetComponent<RectTransform>();
		// TierTrophyLockedObj and TierOnlyLockedObj are separate sibling objects. The trophy count
		// text lives inside the former, so it is hidden along with it.
		_tier4TierTrophyLockedObj = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier4/TierTrophyLockedObj").gameObject;
		_tier4LockedTrophyCountText = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier4/TierTrophyLockedObj/TrophyCountText").GetComponent<TextMeshProUGUI>();
		_tier4TierOnlyLockedObj = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier4/TierOnlyLockedObj").gameObject;
		_tier3SwatchContainer = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier3/SwatchContainer").GetComponent<RectTransform>();
		_tier3TierTrophyLockedObj = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier3/TierTrophyLockedObj").gameObject;
		_tier3LockedTrophyCountText = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier3/TierTrophyLockedObj/TrophyCountText").GetComponent<TextMeshProUGUI>();
		_tier3TierOnlyLockedObj = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier3/TierOnlyLockedObj").gameObject;
		_tier2SwatchContainer = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier2/SwatchContainer").GetComponent<RectTransform>();
		_tier2TierTrophyLockedObj = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier2/TierTrophyLockedObj").gameObject;
		_tier2LockedTrophyCountText = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier2/TierTrophyLockedObj/TrophyCountText").GetComponent<TextMeshProUGUI>();
		_tier2TierOnlyLockedObj = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier2/TierOnlyLockedObj").gameObject;
		// Tier 1 exposes no lock objects, so only tiers 2 to 4 have a locked state to show here.
		_tier1SwatchContainer = layoutGameObject.transform.Find("ScrollView/Viewport/Content/Tier1/SwatchContainer").GetComponent<RectTransform>();
    }

    public RectTransform _tier4SwatchContainer { get; private set; }
	public GameObject _tier4TierTrophyLockedObj { get; private set; }
	public TextMeshProUGUI _tier4LockedTrophyCountText { get; private set; }
	public GameObject _tier4TierOnlyLockedObj { get; private set; }
	public RectTransform _tier3SwatchContainer { get; private set; }
	public GameObject _tier3TierTrophyLockedObj { get; private set; }
	public TextMeshProUGUI _tier3LockedTrophyCountText { get; private set; }
	public GameObject _tier3TierOnlyLockedObj { get; private set; }
	public RectTransform _tier2SwatchContainer { get; private set; }
	public GameObject _tier2TierTrophyLockedObj { get; private set; }
	public TextMeshProUGUI _tier2LockedTrophyCountText { get; private set; }
	public GameObject _tier2TierOnlyLockedObj { get; private set; }
	public RectTransform _tier1SwatchContainer { get; private set; }
}
