/*
 * Holds the close button of a free gacha popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FreeGachaPopUpLayout : MonoBehaviour
{
	public Button CloseButton;
}
