/*
 * Shared base of the bat and bowler card detail popups, holding the UI references both of them
 * use.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BaseCardDetailPopupLayout : MonoBehaviour
{
    public GameObject CardLayoutParent;

    [Space]
    public Button UpgradeButton;
    public Button UseButton;
    public GameObject SelectedButtonReplacement;

    public TextMeshProUGUI UpgradeCostText;
}
