/*
 * Resolves a lobby slot with searching and active panels under PlayerLobbyPanel. The active panel
 * holds a profile picture, a flag, star and name texts, a colour bar and an entry fee text. Every
 * lookup runs once in the constructor, and a missing child throws there.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class Playerlobbypanellayout {
    public GameObject _searchingpanelGameobject { get; private set;}
    public GameObject _activepanelGameobject { get; private set;}
    public Image _profilepicImage { get; private set;}
    public Image FlagImage { get; private set;}
    public TextMeshProUGUI StarText { get; private set;}    
    public TextMeshProUGUI _nametextTextmeshprougui { get; private set;}
    public Image PlayerColourBar { get; private set;}
    public TextMeshProUGUI SoftCurrenctText { get; private set;}

    public Playerlobbypanellayout(GameObject layoutGameObject) {
        _searchingpanelGameobject =  layoutGameObject.transform.Find("PlayerLobbyPanel/SearchingPanel").gameObject;
        _activepanelGameobject =  layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel").gameObject;
        _profilepicImage = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/ProfilePic").GetComponent<Image>();
        FlagImage = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/Flag").GetComponent<Image>();
        // StarText, NameText, PlayerColour and EntryFeeText all sit under NamePanel, so moving
        // NamePanel in the prefab changes four paths here.
        StarText = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/NamePanel/StarText").GetComponent<TextMeshProUGUI>();
        _nametextTextmeshprougui = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/NamePanel/NameText").GetComponent<TextMeshProUGUI>();
        PlayerColourBar = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/NamePanel/PlayerColour").GetComponent<Image>();
        // SoftCurrenctText reads the child EntryFeeText; because property and child names differ,
        // locate it in the hierarchy by the path string.
        SoftCurrenctText = layoutGameObject.transform.Find("PlayerLobbyPanel/ActivePanel/NamePanel/EntryFeeText").GetComponent<TextMeshProUGUI>();
    }
}
