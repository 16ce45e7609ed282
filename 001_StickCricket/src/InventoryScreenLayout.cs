/*
 * Holds deck card parents, as an array for bowlers and a single one for the bat, and
 * RectTransforms for the collected cards, a divider and the uncollected cards. It also holds row y
 * values plus x start and spacing numbers.
 */
using UnityEngine;

public class InventoryScreenLayout : MonoBehaviour
{
	[Header("Deck")]
	public Transform[] PlayerBowlerDeckCardParents;
	public Transform PlayerBatDeckCardParent;

	[Header("Inventory")]
	public RectTransform PlayerCollectedCardsRectTransform;
	public RectTransform DividerRectTransform;
	public RectTransform PlayerUncollectedCardsRectTransform;

	[Space]
	public float TopRowYValue;
	public float BottomRowYValue;

	[Space]
	public float RightPanelStartXValue;
	public float MajorElementSpacingXValue;
	public float CardElementSpacingXValue;
}
