/*
 * Holds a revealed card reward: its name text, bat and bowler card objects, upgrade-available and
 * new-card markers, a fill image, and separate bowler and batter rarity frames.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class CardGachaRewardLayout : MonoBehaviour
{
	public TextMeshProUGUI CardNameText;
	public GameObject BatCardObject;
	public GameObject BowlerCardObject;

	public GameObject UpgradeAvaliableText;
	public Image FillImage;
	public GameObject NewCardText;

	public Image BowlerRarityFrame;
	public Image BatterRarityFrame;
}
