/*
 * Holds the back button of a mode selection screen, found as a direct child of the root; the class
 * is internal, so it is visible only within its assembly.
 */
using UnityEngine;
using UnityEngine.UI;

internal class ModeSelectScreenLayout {
    public Button BackButton { get; private set;}

    public ModeSelectScreenLayout(GameObject layoutGameObject) {
        BackButton = layoutGameObject.transform.Find("BackButton").GetComponent<Button>();
    }
}
