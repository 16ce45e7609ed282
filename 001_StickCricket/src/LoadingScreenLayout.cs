/*
 * Holds a loading screen's text, spinner, and loading bar with its fill image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoadingScreenLayout : MonoBehaviour
{
    public TextMeshProUGUI Text;
    public GameObject Spinner;

    public GameObject LoadingBar;
    public Image LoadingBarFillImage;
}
