/*
 * Captures references for a lobby screen: the level name, six player slot GameObjects, status and
 * pot texts, and RectTransforms under PotAnimationPanel that mark six start points and one end
 * point. All lookups run in the constructor against the given root, so the object must be built
 * after that hierarchy exists. A missing path throws during construction rather than later.
 * Properties have private setters and are read-only to callers.
 */
using System.Diagnostics.CodeAnalysis;
using TMPro;
using UnityEngine;

[ExcludeFromCodeCoverage]
public class Lobbyscreenlayout {
    public TextMeshProUGUI LevelNameText { get; private set;}
    public GameObject _player_6Gameobject { get; private set;}
    public GameObject _player_5Gameobject { get; private set;}
    public GameObject _player_4Gameobject { get; private set;}
    public GameObject _player_3Gameobject { get; private set;}
    public GameObject _player_2Gameobject { get; private set;}
    public GameObject _player_1Gameobject { get; private set;}
    public TextMeshProUGUI StatusText { get; private set;}
    public TextMeshProUGUI StatusLabelText { get; private set;}
    public TextMeshProUGUI PotText { get; private set;}
    public RectTransform StartPointOne { get; private set;}
    public RectTransform StartPointTwo { get; private set;}
    public RectTransform StartPointThree { get; private set;}
    public RectTransform StartPointFour { get; private set;}
    public RectTransform StartPointFive { get; private set;}
    public RectTransform StartPointSix { get; private set;}
    public RectTransform EndPoint { get; private set;}
    public GameObject PotAnimationParent { get; private set;}
    public TextMeshProUGUI TotalStarsText { get; private set;}

    public Lobbyscreenlayout(GameObject layoutGameObject) {
        LevelNameText = layoutGameObject.transform.Find("LevelNameText").GetComponent<TextMeshProUGUI>();
        // Slots are assigned from Player_6 down to Player_1. The order has no effect because each
        // Find is independent. Each slot is held as a bare GameObject, and no component is
        // resolved for it here.
        _player_6Gameobject =  layoutGameObject.transform.Find("Player_6").gameObject;
        _player_5Gameobject =  layoutGameObject.transform.Find("Player_5").gameObject;
        _player_4Gameobject =  layoutGameObject.transform.Find("Player_4").gameObject;
        _player_3Gameobject =  layoutGameObject.transform.Find("Player_3").gameObject;
        _player_2Gameobject =  layoutGameObject.transform.Find("Player_2").gameObject;
        _player_1Gameobject =  layoutGameObject.transform.Find("Player_1").gameObject;
        StatusText = layoutGameObject.transform.Find("StatusText").GetComponent<TextMeshProUGUI>();
        // StatusLabelText reads the child named StatusLabel, and PotText below reads
        // PrizePoolText; property and child names differ, so find them in the prefab by the path
        // string.
        StatusLabelText = layoutGameObject.transform.Find("StatusLabel").GetComponent<TextMeshProUGUI>();
        PotText = layoutGameObject.transform.Find("PrizePoolText").GetComponent<TextMeshProUGUI>();
        // The six start points share the StartPointsPanel parent, and names map one to one,
        // StartOne to StartPointOne through StartSix to StartPointSix.
        StartPointOne = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/StartOne").GetComponent<RectTransform>();
        StartPointTwo = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/StartTwo").GetComponent<RectTransform>();
        StartPointThree = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/StartThree").GetComponent<RectTransform>();
        StartPointFour = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/StartFour").GetComponent<RectTransform>();
        StartPointFive = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/StartFive").GetComponent<RectTransform>();
        StartPointSix = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/StartSix").GetComponent<RectTransform>();
        // EndPoint lives in the same StartPointsPanel as the starts, so all seven RectTransforms
        // are siblings and share one parent coordinate space.
        EndPoint = layoutGameObject.transform.Find("PotAnimationPanel/StartPointsPanel/EndPoint").GetComponent<RectTransform>();
        // Transform.Find also returns inactive children, so this lookup works even if the
        // animation panel starts hidden in the prefab.
        PotAnimationParent = layoutGameObject.transform.Find("PotAnimationPanel").gameObject;
        TotalStarsText = layoutGameObject.transform.Find("PrizePoolStarsText").GetComponent<TextMeshProUGUI>();
    }
}
