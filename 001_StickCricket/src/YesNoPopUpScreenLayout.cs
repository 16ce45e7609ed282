/*
 * Caches the yes/no pop-up's title and description texts and its close, no and yes buttons with
 * their labels, found by path under the given root at construction.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class YesNoPopUpScreenLayout
{    
    public YesNoPopUpScreenLayout(GameObject layoutGameObject)
    {
        TitleText = layoutGameObject.transform.Find("TitleText").GetComponent<TextMeshProUGUI>();
		DescriptionText = layoutGameObject.transform.Find("DescriptionText").GetComponent<TextMeshProUGUI>();
		CloseButton = layoutGameObject.transform.Find("Buttons/CloseButton").GetComponent<Button>();
		// Each answer button's text is its child Label, so renaming or moving a button in the
		// hierarchy also breaks its label lookup and throws.
		NoButton = layoutGameObject.transform.Find("Buttons/NoButton").GetComponent<Button>();
		NoButtonText = layoutGameObject.transform.Find("Buttons/NoButton/Label").GetComponent<TextMeshProUGUI>();
		YesButton = layoutGameObject.transform.Find("Buttons/YesButton").GetComponent<Button>();
		YesButtonText = layoutGameObject.transform.Find("Buttons/YesButton/Label").GetComponent<TextMeshProUGUI>();
    }

    public TextMeshProUGUI TitleText { get; private set; }
	public TextMeshProUGUI DescriptionText { get; private set; }
	public Button CloseButton { get; private set; }
	public Button NoButton { get; private set; }
	public TextMeshProUGUI NoButtonText { get; private set; }
	public Button YesButton { get; private set; }
	public TextMeshProUGUI YesButtonText { get; private set; }
}
