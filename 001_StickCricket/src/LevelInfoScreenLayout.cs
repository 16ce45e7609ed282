/*
 * Collects, for a level information popup, a close button and six reward rows, each holding a
 * reward text and a trophy text. Row N lives at TextsPanel/RewardN, and its two texts are
 * RewardTextN and TrophyTextN, so the index in the property name, container and child name always
 * agrees. Every reference is resolved once in the constructor and cannot be reassigned afterwards.
 * Any missing child throws there, before the screen is used.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class LevelInfoScreenLayout {
    public Button _closebuttonButton { get; private set;}
    public TextMeshProUGUI _rewardtext1Textmeshprougui { get; private set;}
    public TextMeshProUGUI _trophytext1Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext2Textmeshprougui { get; private set;}
    public TextMeshProUGUI _trophytext2Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext3Textmeshprougui { get; private set;}
    public TextMeshProUGUI _trophytext3Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext4Textmeshprougui { get; private set;}
    public TextMeshProUGUI _trophytext4Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext5Textmeshprougui { get; private set;}
    public TextMeshProUGUI _trophytext5Textmeshprougui { get; private set;}
    public TextMeshProUGUI _rewardtext6Textmeshprougui { get; private set;}
    public TextMeshProUGUI _trophytext6Textmeshprougui { get; private set;}

    public LevelInfoScreenLayout(GameObject layoutGameObject) {

        // The close button is nested under a Close container, so the path has two levels, and Find
        // walks each slash-separated level in turn.
        _closebuttonButton = layoutGameObject.transform.Find("Close/CloseButton").GetComponent<Button>();
        // Rows are listed 1 to 6, reward text then trophy text. A seventh row would need both a
        // new property pair here and a matching Reward7 container with both children in the
        // prefab.
        _rewardtext1Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward1/RewardText1").GetComponent<TextMeshProUGUI>();
        _trophytext1Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward1/TrophyText1").GetComponent<TextMeshProUGUI>();
        _rewardtext2Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward2/RewardText2").GetComponent<TextMeshProUGUI>();
        _trophytext2Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward2/TrophyText2").GetComponent<TextMeshProUGUI>();
        _rewardtext3Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward3/RewardText3").GetComponent<TextMeshProUGUI>();
        _trophytext3Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward3/TrophyText3").GetComponent<TextMeshProUGUI>();
        _rewardtext4Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward4/RewardText4").GetComponent<TextMeshProUGUI>();
        _trophytext4Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward4/TrophyText4").GetComponent<TextMeshProUGUI>();
        _rewardtext5Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward5/RewardText5").GetComponent<TextMeshProUGUI>();
        _trophytext5Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward5/TrophyText5").GetComponent<TextMeshProUGUI>();
        _rewardtext6Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward6/RewardText6").GetComponent<TextMeshProUGUI>();
        _trophytext6Textmeshprougui = layoutGameObject.transform.Find("TextsPanel/Reward6/TrophyText6").GetComponent<TextMeshProUGUI>();
    }
}
