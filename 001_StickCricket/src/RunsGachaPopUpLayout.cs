/*
 * Holds the close button of a runs gacha popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RunsGachaPopUpLayout : MonoBehaviour
{
	public Button CloseButton;
}
