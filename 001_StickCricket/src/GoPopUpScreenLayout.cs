/*
 * Caches the go pop-up's title and description texts, its go button with that button's label, and
 * its close button, each found by path under the given root when the object is constructed.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class GoPopUpScreenLayout
{    
    public GoPopUpScreenLayout(GameObject layoutGameObject)
    {
        GoButton = layoutGameObject.transform.Find("BG/Buttons/GoButton").GetComponent<Button>();
		// The go button's text is its child Label, so renaming the button means updating both
		// paths.
		GoButtonText = layoutGameObject.transform.Find("BG/Buttons/GoButton/Label").GetComponent<TextMeshProUGUI>();
		CloseButton = layoutGameObject.transform.Find("Close/CloseButton").GetComponent<Button>();
		TitleText = layoutGameObject.transform.Find("TitleText").GetComponent<TextMeshProUGUI>();
		DescriptionText = layoutGameObject.transform.Find("DescriptionText").GetComponent<TextMeshProUGUI>();
    }

    public Button GoButton { get; private set; }
	public TextMeshProUGUI GoButtonText { get; private set; }
	public Button CloseButton { get; private set; }
	public TextMeshProUGUI TitleText { get; private set; }
	public TextMeshProUGUI DescriptionText { get; private set; }
}
