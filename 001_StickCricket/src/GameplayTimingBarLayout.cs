/*
 * Holds the timing bar's needle, panel, back and bar RectTransforms, plus three width values set
 * in the Inspector.
 */
using UnityEngine;

public class GameplayTimingBarLayout : MonoBehaviour
{
	public RectTransform _NeedleRecttransform;
	public GameObject _TimingpanelGameobject;
	public RectTransform _BackRecttransform;
	public RectTransform[] TimingBarRectTransforms;

	public float PerfectBarWidth;
	public float MinBarWidth;
	public float MaxBarWidth;
}
