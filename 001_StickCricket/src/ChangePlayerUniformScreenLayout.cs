/*
 * Looks up the uniform-change screen's widgets under a given root object once, at construction,
 * and exposes them as read-only properties. Each path is relative to the root passed in.
 * Transform.Find returns null for a missing node, so the chained GetComponent or gameObject access
 * then throws a NullReferenceException and construction fails. A node that exists but lacks the
 * requested component leaves that property equal to null instead. Only the constructor sets the
 * properties, so they keep these references even if the hierarchy changes later.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class ChangePlayerUniformScreenLayout
{    
    public ChangePlayerUniformScreenLayout(GameObject layoutGameObject)
    {
        // Tiers 4, 3 and 2 each resolve the same four parts: a swatch container, a trophy-locked
        // object, the trophy count text nested inside that object, and a separate tier-only locked
        // object. The nested text is hidden whenever its parent object is inactive.
        _tier4SwatchContainer = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier4/SwatchContainer").GetComponent<RectTransform>();
		_tier4TierTrophyLockedObj = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier4/TierTrophyLockedObj").gameObject;
		_tier4LockedTrophyCountText = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier4/TierTrophyLockedObj/TrophyCountText").GetComponent<TextMeshProUGUI>();
		_tier4TierOnlyLockedObj = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier4/TierOnlyLockedObj").gameObject;
		_tier3SwatchContainer = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier3/SwatchContainer").GetComponent<RectTransform>();
		_tier3TierTrophyLockedObj = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier3/TierTrophyLockedObj").gameObject;
		_tier3LockedTrophyCountText = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier3/TierTrophyLockedObj/TrophyCountText").GetComponent<TextMeshProUGUI>();
		_tier3TierOnlyLockedObj = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier3/TierOnlyLockedObj").gameObject;
		_tier2SwatchContainer = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier2/SwatchContainer").GetComponent<RectTransform>();
		_tier2TierTrophyLockedObj = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier2/TierTrophyLockedObj").gameObject;
		_tier2LockedTrophyCountText = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier2/TierTrophyLockedObj/TrophyCountText").GetComponent<TextMeshProUGUI>();
		_tier2TierOnlyLockedObj = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier2/TierOnlyLockedObj").gameObject;
		// Tier 1 resolves only its swatch container, so it has no locked-state objects to toggle.
		_tier1SwatchContainer = layoutGameObject.transform.Find("UniformsList/Viewport/Content/Tier1/SwatchContainer").GetComponent<RectTransform>();
		_backbuttonButton = layoutGameObject.transform.Find("BackButton").GetComponent<Button>();
		_buybuttonButton = layoutGameObject.transform.Find("BuyButton").GetComponent<Button>();
		// The buy button has two separate text components, Label and LabelShadow, found as its
		// children. Each must be set on its own to keep the two matching.
		_labelShadowTextmeshprougui = layoutGameObject.transform.Find("BuyButton/LabelShadow").GetComponent<TextMeshProUGUI>();
		_labelTextmeshprougui = layoutGameObject.transform.Find("BuyButton/Label").GetComponent<TextMeshProUGUI>();
		_equipbuttonButton = layoutGameObject.transform.Find("EquipButton").GetComponent<Button>();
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
	public Button _backbuttonButton { get; private set; }
	public Button _buybuttonButton { get; private set; }
	public TextMeshProUGUI _labelShadowTextmeshprougui { get; private set; }
	public TextMeshProUGUI _labelTextmeshprougui { get; private set; }
	public Button _equipbuttonButton { get; private set; }
}
