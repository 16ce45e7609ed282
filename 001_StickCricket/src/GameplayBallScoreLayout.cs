/*
 * Holds one object per ball result: out, zero, one, two, three, four and six; there is no object
 * for five.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameplayBallScoreLayout : MonoBehaviour
{
	public GameObject _OutscoretextGameobject;
	public GameObject _ZeroscoretextGameobject;
	public GameObject _OnescoretextGameobject;
	public GameObject _TwoscoretextGameobject;
	public GameObject _ThreescoretextGameobject;
	public GameObject _FourscoretextGameobject;
	public GameObject _SixscoretextGameobject;
}
