/*
 * Holds a soft currency store popup's close and purchase buttons and its quantity and cost texts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SoftStorePopUpLayout : MonoBehaviour
{
    public Button CloseButton;
    public Button PurchaseButton;

    public TextMeshProUGUI QuantityText;
    public TextMeshProUGUI CostText;
}
