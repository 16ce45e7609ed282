/*
 * Holds two sets of five RectTransforms, one bar per ball type for the current level and one for
 * the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectivenessGraphLayout : MonoBehaviour
{
	[Header("Current Level")]
	public RectTransform SlowGraphImage;
	public RectTransform MediumGraphImage;
	public RectTransform FastGraphImage;
	public RectTransform SwingGraphImage;
	public RectTransform SpinGraphImage;

	[Header("Next Level")]
	public RectTransform NextSlowGraphImage;
	public RectTransform NextMediumGraphImage;
	public RectTransform NextFastGraphImage;
	public RectTransform NextSwingGraphImage;
	public RectTransform NextSpinGraphImage;
}
