/*
 * Caches the Button on the direct child BackButton at construction so callers can attach click
 * handling; a missing child throws here.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class DisclaimerScreenLayout {

	public DisclaimerScreenLayout(GameObject layoutGameObject)
	{
		_backbuttonButton = layoutGameObject.transform.Find("BackButton").GetComponent<Button>();
	}

	public Button _backbuttonButton { get; private set; }


}
