/*
 * Finds a character RawImage and the change-character and change-uniform buttons, all direct
 * children of the given root.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class PlayerCharacterScreenLayout {
    public RawImage _character1Rawimage { get; private set;}
    public Button _changecharacterbuttonButton { get; private set;}
    public Button _changeuniformbuttonButton { get; private set;}

    public PlayerCharacterScreenLayout(GameObject layoutGameObject) {
        // The child name contains a space and a parenthesized digit, Character (1), and the path
        // string must match it exactly.
        _character1Rawimage = layoutGameObject.transform.Find("Character (1)").GetComponent<RawImage>();
        _changecharacterbuttonButton = layoutGameObject.transform.Find("ChangeCharacterButton").GetComponent<Button>();
        _changeuniformbuttonButton = layoutGameObject.transform.Find("ChangeUniformButton").GetComponent<Button>();
    }
}
