/*
 * Holds the go button of an update rewards popup.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UpdateRewardsPopUpScreenLayout : MonoBehaviour
{
	public Button GoButton;
}
