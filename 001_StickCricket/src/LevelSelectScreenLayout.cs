/*
 * Looks up the back button and a go-to-shop popup, along with that popup's shop button, for a
 * level selection screen.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class LevelSelectScreenLayout {
    public Button BackButton { get; private set;}
    public GameObject _gotoshoppopupGameobject { get; private set;}
    public Button _shopbuttonButton { get; private set;}
    public Button _backbuttonButton { get; private set;}

    public LevelSelectScreenLayout(GameObject layoutGameObject) {
        BackButton = layoutGameObject.transform.Find("BackButton").GetComponent<Button>();
        _gotoshoppopupGameobject =  layoutGameObject.transform.Find("GotoShopPopup").gameObject;
        _shopbuttonButton = layoutGameObject.transform.Find("GotoShopPopup/ShopButton").GetComponent<Button>();
        // This uses the same path as BackButton above, so both properties refer to the same Button
        // instance, and a listener added through either one fires for both.
        _backbuttonButton = layoutGameObject.transform.Find("BackButton").GetComponent<Button>();
    }
}
