/*
 * Holds a bowler card's avatar image, its level text, and its type text together with that text's
 * parent object.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BowlerCardLayout : MonoBehaviour
{
    public Image _BowlerAvatarImage;
    public TextMeshProUGUI _BowlerLevelText;
    public GameObject _BowlerTypeParent;
    public TextMeshProUGUI _BowlerTypeText;
}
