/*
 * Resolves a level information popup with a close button and six reward texts, one per
 * TextsPanel/RewardN row, with no trophy text per row. The paths match the close button and reward
 * text paths in LevelInfoScreenLayout, so both classes can wrap a hierarchy of that shape. All
 * references are fixed in the constructor, and a missing child throws there.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class _LevelInfoScreenLayout {
    public Button _closebuttonButton { get; private set;}
    public TextMeshProUGUI _rewardtext1Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext2Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext3Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext4Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext5Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext6Textmeshprougui { get; private set;}

    public _LevelInfoScreenLayout(GameObject layoutGameObject) {
        _closebuttonButton = layoutGameObject.transform.Find("Close/CloseButton").GetComponent<Button>();
        // The row index agrees across property, container and child name, from Reward1/RewardText1
        // through Reward6/RewardText6.
        _rewardtext1Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward1/RewardText1").GetComponent<TextMeshProUGUI>();
        _rewardtext2Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward2/RewardText2").GetComponent<TextMeshProUGUI>();
        _rewardtext3Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward3/RewardText3").GetComponent<TextMeshProUGUI>();
        _rewardtext4Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward4/RewardText4").GetComponent<TextMeshProUGUI>();
        _rewardtext5Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward5/RewardText5").GetComponent<TextMeshProUGUI>();
        _rewardtext6Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward6/RewardText6").GetComponent<TextMeshProUGUI>();
    }
}
