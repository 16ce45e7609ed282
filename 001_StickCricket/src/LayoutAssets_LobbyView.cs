/*
 * Wraps lobby UI pieces: each constructor looks up named children once and keeps the found object
 * or components in read-only properties.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using StickCricket;


[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class Avatarpanellayout
{
    public Avatarpanellayout(GameObject layoutGameObject)
    {
        // The highlight is kept as a whole GameObject, not as a component.
        _highlightGameobject = layoutGameObject.transform.Find("Highlight").gameObject;
		// The Image and the Button both come from the same "Button" child, so they refer to
		// components on one object.
		_buttonImage = layoutGameObject.transform.Find("Button").GetComponent<UnityEngine.UI.Image>();
		_buttonButton = layoutGameObject.transform.Find("Button").GetComponent<UnityEngine.UI.Button>();

    }

    public UnityEngine.GameObject _highlightGameobject { get; private set; }
    public UnityEngine.UI.Image _buttonImage { get; private set; }
    public UnityEngine.UI.Button _buttonButton { get; private set; }
}

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class BottomNavigationButtonsLayout
{
    public BottomNavigationButtonsLayout(GameObject layoutGameObject)
    {
        HomeButton = layoutGameObject.transform.Find("HomeButton").GetComponent<UnityEngine.UI.Button>();

    }

    public UnityEngine.UI.Button HomeButton { get; private set; }
}
