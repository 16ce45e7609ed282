/*
 * Caches the state objects of an onboarding sequence and the button inside each state that has
 * one, all found by fixed child names in the constructor. States run 00, 01, 02, 03, 03b, 04, 05,
 * 07, 08 and 09. The loading state 00 and the states 08 and 09's parent object are looked up as
 * plain objects, and 09 also has a button. Callers can activate one state object and listen on its
 * button, and the private setters keep each reference fixed once built.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class OnBoardingScreenLayout {

	public OnBoardingScreenLayout(GameObject layoutGameObject)
	{
		OBState00Obj = layoutGameObject.transform.Find("OBState_00_Loading").gameObject;
		OBState01Obj = layoutGameObject.transform.Find("OBState_01_GameIntro").gameObject;
		// Each button path begins with its state's name, so renaming a state object also breaks
		// its button lookup and throws here.
		OBState01ContinueButton = layoutGameObject.transform.Find("OBState_01_GameIntro/ContinueButton").GetComponent<Button>();
		OBState02Obj = layoutGameObject.transform.Find("OBState_02_PausedFour").gameObject;
		// States 02 and 05 expose a LeftHitButton and state 03 a RightHitButton, rather than a
		// ContinueButton like the other states with buttons.
		OBState02LeftHitButton = layoutGameObject.transform.Find("OBState_02_PausedFour/LeftHitButton").GetComponent<Button>();
		OBState03Obj = layoutGameObject.transform.Find("OBState_03_PausedSix").gameObject;
		OBState03RightHitButton = layoutGameObject.transform.Find("OBState_03_PausedSix/RightHitButton").GetComponent<Button>();
		OBState03bObj = layoutGameObject.transform.Find("OBState_03b_YouAreInControlNow").gameObject;
		OBState03bContinueButton = layoutGameObject.transform.Find("OBState_03b_YouAreInControlNow/ContinueButton").GetComponent<Button>();
		OBState04Obj = layoutGameObject.transform.Find("OBState_04_EndOfOver1Explanation").gameObject;
		OBState04ContinueButton = layoutGameObject.transform.Find("OBState_04_EndOfOver1Explanation/ContinueButton").GetComponent<Button>();
		OBState05Obj = layoutGameObject.transform.Find("OBState_05_PausedWicket").gameObject;
		OBState05LeftHitButton = layoutGameObject.transform.Find("OBState_05_PausedWicket/LeftHitButton").GetComponent<Button>();
		OBState07Obj = layoutGameObject.transform.Find("OBState_07_EndOfOver2Explanation").gameObject;
		OBState07ContinueButton = layoutGameObject.transform.Find("OBState_07_EndOfOver2Explanation/ContinueButton").GetComponent<Button>();
		// State 08 is found as an object only; no button under it is looked up.
		OBState08Obj = layoutGameObject.transform.Find("OBState_08_VictoryUI").gameObject;
		OBState09Obj = layoutGameObject.transform.Find("OBState_09_GameWonRewards").gameObject;
		OBState09ContinueButton = layoutGameObject.transform.Find("OBState_09_GameWonRewards/ContinueButton").GetComponent<Button>();
	}

	/// <summary>
	/// Numbers in the property names follow the child names, with OBState03bObj as the extra step
	/// between 03 and 04.
	/// </summary>
	public GameObject OBState00Obj { get; private set; }
	public GameObject OBState01Obj { get; private set; }
	public Button OBState01ContinueButton { get; private set; }
	public GameObject OBState02Obj { get; private set; }
	public Button OBState02LeftHitButton { get; private set; }
	public GameObject OBState03Obj { get; private set; }
	public Button OBState03RightHitButton { get; private set; }
	public GameObject OBState03bObj { get; private set; }
	public Button OBState03bContinueButton { get; private set; }
	public GameObject OBState04Obj { get; private set; }
	public Button OBState04ContinueButton { get; private set; }
	public GameObject OBState05Obj { get; private set; }
	public Button OBState05LeftHitButton { get; private set; }
	public GameObject OBState07Obj { get; private set; }
	public Button OBState07ContinueButton { get; private set; }
	public GameObject OBState08Obj { get; private set; }
	public GameObject OBState09Obj { get; private set; }
	public Button OBState09ContinueButton { get; private set; }


}
