/*
 * Caches references for one player's panel. It holds an active sub-panel with colour indicator,
 * avatar border, score text and a last-ball score display. It also holds player and opponent name
 * panels, a profile picture, place panels, a just-out panel and a network indicator. The last-ball
 * display repeats the eight ball-result objects that Ballscorepanellayout finds, reached here by a
 * deeper path. All lookups run once in the constructor, and private setters keep each reference
 * fixed afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Playerpanellayout {

	public Playerpanellayout(GameObject layoutGameObject)
	{
		_playerpanelRecttransform = layoutGameObject.transform.Find(string.Empty).GetComponent<RectTransform>();
		_activepanelGameobject = layoutGameObject.transform.Find("ActivePanel").gameObject;
		// If any step in a slash path is missing, Find returns null and the chained call throws,
		// so the whole panel fails to build when one child is renamed.
		_indicatorImage = layoutGameObject.transform.Find("ActivePanel/PlayerColour/Indicator").GetComponent<Image>();
		AvatarBorder = layoutGameObject.transform.Find("ActivePanel/PlayerColour/PicBorder").GetComponent<Image>();
		_scoretextTextmeshprougui = layoutGameObject.transform.Find("ActivePanel/ScoreText").GetComponent<TextMeshProUGUI>();
		// These eight objects have the same names Ballscorepanellayout finds as direct children.
		// Here they are reached through ActivePanel/LastBallScore/BallScorePanel, so the two
		// classes expect different roots for the same set.
		_ballscorenullGameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScoreNull").gameObject;
		_ballscore6Gameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScore6").gameObject;
		_ballscore4Gameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScore4").gameObject;
		_ballscore3Gameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScore3").gameObject;
		_ballscore2Gameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScore2").gameObject;
		_ballscore1Gameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScore1").gameObject;
		_ballscore0Gameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScore0").gameObject;
		_ballscoreoutGameobject = layoutGameObject.transform.Find("ActivePanel/LastBallScore/BallScorePanel/BallScoreOut").gameObject;
		// PlayerPanel and NotPlayerPanel each hold their own name text, PlayerNameText and
		// OpponentNameText, cached as separate properties.
		_playerpanelGameobject = layoutGameObject.transform.Find("PlayerPanel").gameObject;
		_playernametextTextmeshprougui = layoutGameObject.transform.Find("PlayerPanel/PlayerNameText").GetComponent<TextMeshProUGUI>();
		_notplayerpanelGameobject = layoutGameObject.transform.Find("NotPlayerPanel").gameObject;
		_opponentnametextTextmeshprougui = layoutGameObject.transform.Find("NotPlayerPanel/OpponentNameText").GetComponent<TextMeshProUGUI>();
		_profilepicImage = layoutGameObject.transform.Find("ProfilePic").GetComponent<Image>();
		// LastPlacePanel, EliminatedPanel, JustGotOutPanel and NotLastPlacePanel are direct
		// children of the root, not of ActivePanel. Only EliminatedPanel has a text child looked
		// up here.
		_lastplacepanelGameobject = layoutGameObject.transform.Find("LastPlacePanel").gameObject;
		_eliminatedpanelGameobject = layoutGameObject.transform.Find("EliminatedPanel").gameObject;
		_placetextTextmeshprougui = layoutGameObject.transform.Find("EliminatedPanel/PlaceText").GetComponent<TextMeshProUGUI>();
		JustGotOutPanel = layoutGameObject.transform.Find("JustGotOutPanel").gameObject;
		NetworkIndicator = layoutGameObject.transform.Find("NetworkIndicator").gameObject;
		// The property is named NotLastPanel while the child is NotLastPlacePanel; callers use the
		// property name.
		NotLastPanel = layoutGameObject.transform.Find("NotLastPlacePanel").gameObject;
	}

	public RectTransform _playerpanelRecttransform { get; private set; }
	public GameObject _activepanelGameobject { get; private set; }
	public Image _indicatorImage { get; private set; }
	public TextMeshProUGUI _scoretextTextmeshprougui { get; private set; }
	public GameObject _ballscorenullGameobject { get; private set; }
	public GameObject _ballscore6Gameobject { get; private set; }
	public GameObject _ballscore4Gameobject { get; private set; }
	public GameObject _ballscore3Gameobject { get; private set; }
	public GameObject _ballscore2Gameobject { get; private set; }
	public GameObject _ballscore1Gameobject { get; private set; }
	public GameObject _ballscore0Gameobject { get; private set; }
	public GameObject _ballscoreoutGameobject { get; private set; }
	public GameObject _playerpanelGameobject { get; private set; }
	public TextMeshProUGUI _playernametextTextmeshprougui { get; private set; }
	public GameObject _notplayerpanelGameobject { get; private set; }
	public TextMeshProUGUI _opponentnametextTextmeshprougui { get; private set; }
	public Image _profilepicImage { get; private set; }
	public GameObject _lastplacepanelGameobject { get; private set; }
	public GameObject _eliminatedpanelGameobject { get; private set; }
	public TextMeshProUGUI _placetextTextmeshprougui { get; private set; }
	public GameObject JustGotOutPanel { get; private set; }
	public GameObject NetworkIndicator { get; private set; }
	public Image AvatarBorder { get; private set; }
	public GameObject NotLastPanel { get; private set; }


}
