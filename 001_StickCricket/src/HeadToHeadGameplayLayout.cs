/*
 * Groups the inspector references for a head-to-head gameplay screen. For both the player and the
 * opponent it holds score, trophy, name, avatar and flag widgets and per-ball score rows. It also
 * holds the bowling and batting panels with their special panels, the bowler name texts and a link
 * to the shared base layout.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HeadToHeadGameplayLayout : MonoBehaviour
{
    public GameObject PlayerBallScores;
    public GameObject OpponentBallScores;
    public TextMeshProUGUI PlayerScoreText;
    public TextMeshProUGUI OpponenetScoreText;
    public TextMeshProUGUI PlayerTrophiesText;
    public TextMeshProUGUI OpponentTrophiesText;
    public TextMeshProUGUI PlayerNameText;
    public TextMeshProUGUI OpponentNameText;
    public RawImage PlayerAvatar;
    public RawImage OpponentAvatar;
    public Image PlayerFlag;
    public Image OpoonentFlag;
    public GameplayBallScoreLayout PlayerIndiviadulBallScore;
    public GameplayBallScoreLayout OpponentIndividualBallScore;
    public GameObject _BowlerParentObj;
    public GameObject BowlerSpecialBallPanel;
    public GameObject BatParentObj;
    public GameObject BatSpecialShotPanel;
    public TextMeshProUGUI BowlerFirstNameText;
    public TextMeshProUGUI BowlerSecondNameText;
    [Space]
    public BaseGameplayScreenLayout BaseLayout;
}
