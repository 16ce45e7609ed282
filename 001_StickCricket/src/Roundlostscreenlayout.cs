/*
 * Caches the objects of a round-end screen, each found as a direct child in the constructor. These
 * are a names panel, three result objects (round lost, runner-up, winner), a continue button and
 * six end-of-round player panels.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

internal class Roundlostscreenlayout {

	public Roundlostscreenlayout(GameObject layoutGameObject)
	{
		_namespanelGameobject = layoutGameObject.transform.Find("NamesPanel").gameObject;
		RoundLostObj = layoutGameObject.transform.Find("RoundLostObj").gameObject;
		GameRunnerUpObj = layoutGameObject.transform.Find("GameRunnerUpObj").gameObject;
		// The property is GameWinnerUpObj, but the child looked up is GameWinnerObj, so searching
		// the hierarchy for the property name will not find it.
		GameWinnerUpObj = layoutGameObject.transform.Find("GameWinnerObj").gameObject;
		_continuebuttonButton = layoutGameObject.transform.Find("ContinueButton").GetComponent<Button>();
		// The six panels are numbered 1 to 6 in both child names and properties. They are held
		// separately rather than in an array, so code handling them by index must map each number
		// to its property.
		EndRoundPlayerPanel1 = layoutGameObject.transform.Find("EndRoundPlayerPanel_1").gameObject;
		EndRoundPlayerPanel2 = layoutGameObject.transform.Find("EndRoundPlayerPanel_2").gameObject;
		EndRoundPlayerPanel3 = layoutGameObject.transform.Find("EndRoundPlayerPanel_3").gameObject;
		EndRoundPlayerPanel4 = layoutGameObject.transform.Find("EndRoundPlayerPanel_4").gameObject;
		EndRoundPlayerPanel5 = layoutGameObject.transform.Find("EndRoundPlayerPanel_5").gameObject;
		EndRoundPlayerPanel6 = layoutGameObject.transform.Find("EndRoundPlayerPanel_6").gameObject;
	}

	public GameObject _namespanelGameobject { get; private set; }
	public GameObject RoundLostObj { get; private set; }
	public GameObject GameRunnerUpObj { get; private set; }
	public GameObject GameWinnerUpObj { get; private set; }
	public Button _continuebuttonButton { get; private set; }
	public GameObject EndRoundPlayerPanel1 { get; private set; }
	public GameObject EndRoundPlayerPanel2 { get; private set; }
	public GameObject EndRoundPlayerPanel3 { get; private set; }
	public GameObject EndRoundPlayerPanel4 { get; private set; }
	public GameObject EndRoundPlayerPanel5 { get; private set; }
	public GameObject EndRoundPlayerPanel6 { get; private set; }


}
