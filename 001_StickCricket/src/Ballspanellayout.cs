/*
 * Looks up six numbered score containers under the BallsScorePanel child, plus the root's own
 * RectTransform. It caches them in properties set only here, so callers reach each container slot
 * directly.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Ballspanellayout {

	public Ballspanellayout(GameObject layoutGameObject)
	{
		// The slash makes Find walk a relative path: BallsScorePanel, then its child. If any step
		// is missing, Find returns null and .gameObject throws.
		_ballscorecontainer1Gameobject = layoutGameObject.transform.Find("BallsScorePanel/BallScoreContainer1").gameObject;
		_ballscorecontainer2Gameobject = layoutGameObject.transform.Find("BallsScorePanel/BallScoreContainer2").gameObject;
		_ballscorecontainer3Gameobject = layoutGameObject.transform.Find("BallsScorePanel/BallScoreContainer3").gameObject;
		_ballscorecontainer4Gameobject = layoutGameObject.transform.Find("BallsScorePanel/BallScoreContainer4").gameObject;
		_ballscorecontainer5Gameobject = layoutGameObject.transform.Find("BallsScorePanel/BallScoreContainer5").gameObject;
		_ballscorecontainer6Gameobject = layoutGameObject.transform.Find("BallsScorePanel/BallScoreContainer6").gameObject;
		// Read from the root object itself rather than found by path, so it does not depend on the
		// child names above.
		parentRectTransform = layoutGameObject.GetComponent<RectTransform>();
	}

	public GameObject _ballscorecontainer1Gameobject { get; private set; }
	public GameObject _ballscorecontainer2Gameobject { get; private set; }
	public GameObject _ballscorecontainer3Gameobject { get; private set; }
	public GameObject _ballscorecontainer4Gameobject { get; private set; }
	public GameObject _ballscorecontainer5Gameobject { get; private set; }
	public GameObject _ballscorecontainer6Gameobject { get; private set; }
	public RectTransform parentRectTransform { get; private set; }


}
