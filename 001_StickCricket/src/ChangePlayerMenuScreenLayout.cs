/*
 * Resolves the controls of a menu screen once, at construction: a consumables HUD and a menu group
 * as GameObjects, plus their buttons and the trophy and soft amount TMP texts. Each lookup walks a
 * slash-separated path from the given root with Transform.Find. A missing or renamed child makes
 * Find return null, and the following .gameObject or GetComponent call then throws, so every name
 * here must match the prefab exactly. Setters are private, so the references never change after
 * construction.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class ChangePlayerMenuScreenLayout {
    public GameObject _floatingconsumableshudGameobject { get; private set;}
    public Button _gotosoftshopbuttonButton { get; private set;}
    public TextMeshProUGUI _trophyamounttextTextmeshprougui { get; private set;}
    public TextMeshProUGUI _softamounttextTextmeshprougui { get; private set;}
    public GameObject _menuobjectsGameobject { get; private set;}
    public Button _backbuttonButton { get; private set;}
    public Button _changecharacterbuttonButton { get; private set;}
    public Button _changeuniformbuttonButton { get; private set;}

    public ChangePlayerMenuScreenLayout(GameObject layoutGameObject) {
        _floatingconsumableshudGameobject =  layoutGameObject.transform.Find("FloatingConsumablesHUD").gameObject;
        _gotosoftshopbuttonButton = layoutGameObject.transform.Find("FloatingConsumablesHUD/GotoSoftShopButton").GetComponent<Button>();
        _trophyamounttextTextmeshprougui = layoutGameObject.transform.Find("FloatingConsumablesHUD/TrophyObj/TrophyAmountText").GetComponent<TextMeshProUGUI>();
        // SoftAmountText sits under GotoSoftShopButton rather than directly under the HUD, so
        // moving or renaming that button in the prefab changes this path too.
        _softamounttextTextmeshprougui = layoutGameObject.transform.Find("FloatingConsumablesHUD/GotoSoftShopButton/SoftAmountText").GetComponent<TextMeshProUGUI>();
        _menuobjectsGameobject =  layoutGameObject.transform.Find("MenuObjects").gameObject;
        _backbuttonButton = layoutGameObject.transform.Find("MenuObjects/BackButton").GetComponent<Button>();
        _changecharacterbuttonButton = layoutGameObject.transform.Find("MenuObjects/ChangeCharacterButton").GetComponent<Button>();
        _changeuniformbuttonButton = layoutGameObject.transform.Find("MenuObjects/ChangeUniformButton").GetComponent<Button>();
    }
}
