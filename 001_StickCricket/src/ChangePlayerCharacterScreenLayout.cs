/*
 * Wraps a screen's root GameObject and, in its constructor, looks up the back button and the
 * scroll-list content RectTransform by child path, so callers reach them without repeating Find
 * calls.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class ChangePlayerCharacterScreenLayout {
    public Button _backbuttonButton { get; private set;}
    public RectTransform _contentRecttransform { get; private set;}

    public ChangePlayerCharacterScreenLayout(GameObject layoutGameObject) {
        _backbuttonButton = layoutGameObject.transform.Find("BackButton").GetComponent<Button>();
        _contentRecttransform = layoutGameObject.transform.Find("CharacterList/Viewport/Content").GetComponent<RectTransform>();
    }
}
