/*
 * Holds the reward reveal screen: a next button, a cards parent, a Spine SkeletonGraphic, a
 * tap-to-continue panel, a counter with its text, reward slot objects and question animations.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Spine.Unity;

public class GachaRewardLayout : MonoBehaviour
{
    public Button NextButton;

    public GameObject CardsParent;

    public SkeletonGraphic SkeletonGraphic;

    public GameObject TapToContinuePanel;

    public GameObject CounterParent;
    public TextMeshProUGUI CounterText;

    public GameObject[] RewardsSlot;

    public UIAnimation[] QuestionAnimations;
}
