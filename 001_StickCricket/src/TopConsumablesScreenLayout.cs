/*
 * Holds the top bar: a profile group with a button, name text, avatar, flag, trophy count and
 * settings button, plus soft and hard currency texts with their buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TopConsumablesScreenLayout : MonoBehaviour
{
	public GameObject MainMenuPlayerProfileObj;
	public Button MainPlayerProfileButton;
	public TextMeshProUGUI MainPlayerNameText;
	/// <summary>
	/// RawImage rather than Image, so it displays a Texture instead of a Sprite.
	/// </summary>
	public RawImage MainPlayerAvatarImage;
	public Image MainPlayerFlagImage;
	public TextMeshProUGUI MainTrophyCountText;
	public Button SettingsBUtton;

	[Space]
	public TextMeshProUGUI SoftCurrencyText;
	public Button SoftCurrencyButton;

	[Space]
	public TextMeshProUGUI HardCurrencyText;
	public Button HardCurrencyButton;
}
