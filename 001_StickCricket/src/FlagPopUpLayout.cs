/*
 * Holds the close button of a flag popup; the class has no other fields.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FlagPopUpLayout : MonoBehaviour
{
    public Button CloseButton;
}
