/*
 * Holds inspector references for one lobby player entry: a searching state with variant objects,
 * and an active state with picture, flag, stars, name, colour bar, currency and deck cards.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

    public class LobbyPlayerItemLayout : MonoBehaviour
    {
        public GameObject _searchingpanelGameobject;
        public GameObject[] SearchingPanelVariationGameObjects;
        public GameObject _activepanelGameobject;
        public RawImage _profilepicImage;
        public Image    FlagImage;
        public TextMeshProUGUI StarText;
        public TextMeshProUGUI _nametextTextmeshprougui;
        public Image PlayerColourBar;
        public TextMeshProUGUI SoftCurrenctText;
        public GameObject[] DeckCardParents;
    }
