/*
 * Holds one object per onboarding step, covering gacha unlock, wait, ready and reveal, the
 * inventory prompts, a profile popup, next match and level select. It also holds a name input, a
 * profile button and an array of progress buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OnBoardingMenuScreenLayout : MonoBehaviour
{
	public GameObject OBState_UnlockGachaGameObject;
	public GameObject OBState_WaitGachaGameObject;
	public GameObject OBState_ReadyGachaGameObject;
	public GameObject OBState_GachaRevealGameObject;

	public GameObject OBState_InventoryPromptGameObject;
	public GameObject OBState_InventoryNewBatGameObject;
	public GameObject OBState_InventoryUseBatGameObject;

	[Space]
	public GameObject OBState_ProfilePopupGameObject;
	public TMP_InputField ProfileNameInputField;
	public Button PlayerProfileButton;

	[Space]
	public GameObject OBState_NextMatchGameObject;
	public GameObject OBState_LevelSelectGameObject;

	[Header("Buttons")]
	public Button[] AllStateProgressButtons;
}
