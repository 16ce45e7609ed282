/*
 * Groups the references for the in-match screen. These cover a place indicator image, the
 * distance, bowler, balls, speed and current-over panels with their texts, an opponent ball hit
 * marker with its text, and the wrong-direction, too-early and too-late feedback objects.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BaseGameplayScreenLayout : MonoBehaviour
{
	public Image _LastplaceindicatorImage;
	public GameObject _BallhitdistancepanelGameobject;
	public TextMeshProUGUI _DistancetextTextmeshprougui;
	public RectTransform _OpponentBallHitRectTransform;
	public TextMeshProUGUI _OpponentBallHitText;
	public GameObject _BowlerpanelGameobject;
	public GameObject _BallspanelGameobject;
	public GameObject _BallspeedpanelGameobject;
	public TextMeshProUGUI _BallspeedtextTextmeshprougui;
	public GameObject _CurrentoverpanelGameobject;
	public TextMeshProUGUI _CurrentovertextTextmeshprougui;

	public GameObject _WrongDirectionGameobject;
	public GameObject _TooEarlyGameobject;
	public GameObject _TooLateGameObject;

	/// <summary>
	/// Header only labels the Inspector; these three fields point at separate layout components
	/// rather than raw UI elements.
	/// </summary>
	[Header("Child objects")]
	public GameplayTimingBarLayout		_TimingLayout;
	public GameplayBowlerPanelLayout	_BowlerLayout;
	public GameplayBallScoreLayout		_BallScoreLayout;
}
