/*
 * Holds the character screen: characters and uniforms tabs, each with a button plus selected and
 * not-selected objects. It also holds a lists object, a buy button with its label, and a character
 * flash animation.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChangePlayerScreenLayout : MonoBehaviour
{
    
    public Button _charactersTabButton;
    public GameObject _charactersTabNotSelectedObject;
    public GameObject _charactersTabSelectedObject;
    public Button _uniformsTabButton;
    public GameObject _uniformsTabNotSelectedObject;
    public GameObject _uniformsTabSelectedObject;
    public GameObject _listsGameobject;

    public Button _buybuttonButton;
    public TextMeshProUGUI _buyLabel;

    public UIAnimation CharacterFlashAnimation;
}
