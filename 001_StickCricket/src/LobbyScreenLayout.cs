/*
 * Holds inspector references for the lobby screen: level name, player entry objects, status and
 * pot texts, pot animation, star total, quit button, coin parent and three 2D points.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class LobbyScreenLayout : MonoBehaviour
{
    public TextMeshProUGUI LevelNameText;
    public GameObject[] _playerGameObjects;
    public TextMeshProUGUI StatusText;
    public TextMeshProUGUI StatusLabelText;
    public TextMeshProUGUI PotText;
    public GameObject PotAnimationParent;
    public TextMeshProUGUI TotalStarsText;
    public Button QuitButton;
    public GameObject CoinParent;
    public Vector2 PlayerStartPoint;
    public Vector2 OpponentStartPoint;
    public Vector2 EndPoint;

}
