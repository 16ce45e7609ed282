/*
 * Holds inspector references for the rewards screen: a panel for each side, stadium images,
 * continue button and pot text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RewardsScreenLayout : MonoBehaviour
{
    public RewardsScreenPlayerLayout PlayerPanel;
    public RewardsScreenPlayerLayout OpponenetPanel;
    public Image StadiumImage;
    public Image StadiumGraphic;
    public Button ContinueButton;
    public TextMeshProUGUI PotText;
}
