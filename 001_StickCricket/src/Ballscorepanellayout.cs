/*
 * Looks up the panel's RectTransform and eight direct children, named after ball results
 * (BallScoreNull, 6, 4, 3, 2, 1, 0, Out), once when the object is built. Callers can then reach
 * each object directly without searching the hierarchy again. The properties have private setters
 * and are written only by the constructor, so the references stay fixed for the object's life.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Ballscorepanellayout {

	public Ballscorepanellayout(GameObject layoutGameObject)
	{
		_ballscorepanelRecttransform = layoutGameObject.transform.Find(string.Empty).GetComponent<RectTransform>();
		// None of these names has a slash, so Find looks only at direct children. If a child is
		// missing or renamed, Find returns null and reading .gameObject throws, which fails the
		// whole constructor.
		_ballscorenullGameobject = layoutGameObject.transform.Find("BallScoreNull").gameObject;
		_ballscore6Gameobject = layoutGameObject.transform.Find("BallScore6").gameObject;
		_ballscore4Gameobject = layoutGameObject.transform.Find("BallScore4").gameObject;
		_ballscore3Gameobject = layoutGameObject.transform.Find("BallScore3").gameObject;
		_ballscore2Gameobject = layoutGameObject.transform.Find("BallScore2").gameObject;
		_ballscore1Gameobject = layoutGameObject.transform.Find("BallScore1").gameObject;
		_ballscore0Gameobject = layoutGameObject.transform.Find("BallScore0").gameObject;
		_ballscoreoutGameobject = layoutGameObject.transform.Find("BallScoreOut").gameObject;
	}

	public RectTransform _ballscorepanelRecttransform { get; private set; }
	public GameObject _ballscorenullGameobject { get; private set; }
	public GameObject _ballscore6Gameobject { get; private set; }
	public GameObject _ballscore4Gameobject { get; private set; }
	public GameObject _ballscore3Gameobject { get; private set; }
	public GameObject _ballscore2Gameobject { get; private set; }
	public GameObject _ballscore1Gameobject { get; private set; }
	public GameObject _ballscore0Gameobject { get; private set; }
	public GameObject _ballscoreoutGameobject { get; private set; }


}
