/*
 * Wraps a credits screen object: the constructor finds its "BackButton" child once and keeps that
 * child's Button component in a read-only property.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using StickCricket;


[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class CreditsScreenLayout
{
    public CreditsScreenLayout(GameObject layoutGameObject)
    {
        		_backbuttonButton = layoutGameObject.transform.Find("BackButton").GetComponent<UnityEngine.UI.Button>();

    }

    public UnityEngine.UI.Button _backbuttonButton { get; private set; }
}
