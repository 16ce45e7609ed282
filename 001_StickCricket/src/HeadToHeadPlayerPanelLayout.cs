/*
 * Holds inspector references for one player's panel: its rect, score, name, flag, profile picture,
 * trophy count and ball-panel parent.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


    public class HeadToHeadPlayerPanelLayout : MonoBehaviour
    {
        public RectTransform RectTransform;
        public TextMeshProUGUI ScoreText;
        public TextMeshProUGUI NameText;
        public Image FlagImage;
        public RawImage ProfileImage;
        public TextMeshProUGUI TrophyText;
        public GameObject BallPanelParent;
    }
