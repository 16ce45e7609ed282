/*
 * Holds inspector references for one side of the rewards screen: identity widgets, current and
 * rewarded trophies, soft currency, bowler objects, win and lose markers, a Spine skeleton graphic
 * and the score text.
 */
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class RewardsScreenPlayerLayout : MonoBehaviour
{
   public TextMeshProUGUI NameText;
   public RawImage PlayerIcon;
   public Image FlagIcon;
   public TextMeshProUGUI CurrentTrophiesText;
   public TextMeshProUGUI RewardsTrophiesText;
   public TextMeshProUGUI CurrentSoftText;
   public GameObject[] BowlerParents;
   public GameObject WinResultObject;
   public GameObject LoseResultObject;
   public GameObject SoftParent;
   public Vector2 SoftStartPosition;
   public Vector2 SoftEndPosition;
   public SkeletonGraphic SkeletonGraphic;
   public TextMeshProUGUI ScoreText;
}
