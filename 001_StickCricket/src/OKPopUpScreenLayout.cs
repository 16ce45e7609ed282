/*
 * Caches the OK pop-up's title and description texts plus its close and OK buttons, each looked up
 * by path under the given root at construction.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class OKPopUpScreenLayout
{    
    public OKPopUpScreenLayout(GameObject layoutGameObject)
    {
        TitleText = layoutGameObject.transform.Find("TitleText").GetComponent<TextMeshProUGUI>();
		DescriptionText = layoutGameObject.transform.Find("DescriptionText").GetComponent<TextMeshProUGUI>();
		// Both buttons live under Buttons, and the OK label is the OK button's child, so moving
		// that button breaks two lookups.
		CloseButton = layoutGameObject.transform.Find("Buttons/CloseButton").GetComponent<Button>();
		OKButton = layoutGameObject.transform.Find("Buttons/OKButton").GetComponent<Button>();
		OKButtonText = layoutGameObject.transform.Find("Buttons/OKButton/Label").GetComponent<TextMeshProUGUI>();
    }

    public TextMeshProUGUI TitleText { get; private set; }
	public TextMeshProUGUI DescriptionText { get; private set; }
	public Button CloseButton { get; private set; }
	public Button OKButton { get; private set; }
	public TextMeshProUGUI OKButtonText { get; private set; }
}
