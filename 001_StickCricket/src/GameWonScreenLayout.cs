/*
 * Caches the Button on the direct child ContinueButton at construction, for callers to wire up.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

internal class GameWonScreenLayout {

	public GameWonScreenLayout(GameObject layoutGameObject)
	{
		_continuebuttonButton = layoutGameObject.transform.Find("ContinueButton").GetComponent<Button>();
	}

	public Button _continuebuttonButton { get; private set; }


}
