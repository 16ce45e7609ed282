/*
 * Holds one selectable character entry: avatar and locked avatar images, a select button, selected
 * and locked objects, a trophy count text, and arrays of skin and hair colour buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterItemSelectLayout : MonoBehaviour
{
    public Image _avatarImage;
    public Button _selectbuttonButton;
    public GameObject _selectedObj;
    public GameObject _lockedPanelObj;
    public Image _avatarLockedImage;
    public TextMeshProUGUI _trophyCountTextTextmeshprougui;

	[Header("Colour customisation")]
	public Button[] SkinColourButtons;
	public Button[] HairColourButtons;
}
