/*
 * Holds back and close buttons, an array of parents for detail popups, and a deck panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CardDetailLayout : MonoBehaviour
{
	public Button BackButton;
	public Button CloseButton;

	public Transform[] DetailPopupParents;
	public GameObject DeckPanel;
}
