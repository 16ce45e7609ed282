/*
 * Resolves a player lobby slot's searching and active panels, plus the icon and name text inside
 * the active panel, all under a PlayerLobbyPanel child of the given root.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Playerlobbypanel {
    public GameObject _searchingpanelGameobject { get; private set;}
    public GameObject _activepanelGameobject { get; private set;}
    public Image _iconImage { get; private set;}
    public TextMeshProUGUI _nametextTextmeshprougui { get; private set;}

    public Playerlobbypanel(GameObject layoutGameObject) {
        // Transform.Find searches inactive children too, so both panels resolve whichever one is
        // hidden in the prefab.
        _searchingpanelGameobject =  layoutGameObject.transform.Find("PlayerLobbyPanel/SearchingPanel").gameObject;
        _activepanelGameobject =  layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel").gameObject;
        _iconImage = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/ProfilePic").GetComponent<Image>();
        _nametextTextmeshprougui = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/NamePanel/NameText").GetComponent<TextMeshProUGUI>();
    }
}
