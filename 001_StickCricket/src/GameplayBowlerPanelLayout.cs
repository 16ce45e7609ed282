/*
 * Holds the bowler's first and second name texts, type text and avatar image for the gameplay
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameplayBowlerPanelLayout : MonoBehaviour
{
	public TextMeshProUGUI _BowlerFirstNametext;
	public TextMeshProUGUI _BowlerSecondNametext;
	public TextMeshProUGUI _BowlerTypeText;
	public Image _BowlerAvatarImage;
}
