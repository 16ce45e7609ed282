/*
 * Resolves three main menu elements from the root: the character RawImage, the play button inside
 * its container, and a daily reward panel GameObject.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;

[ExcludeFromCodeCoverage]
public class MainMenuLayout {
    public RawImage CharacterImage { get; private set;}
    public Button PlayButton { get; private set;}
    public GameObject __dailyrewardpanel_move_Gameobject { get; private set;}

    public MainMenuLayout(GameObject layoutGameObject) {
        // CharacterImage is a RawImage, so it displays a Texture rather than a Sprite.
        CharacterImage = layoutGameObject.transform.Find("CharactersContainer/Character").GetComponent<RawImage>();
        PlayButton = layoutGameObject.transform.Find("PlayButtonContainer/PlayButton").GetComponent<Button>();
        __dailyrewardpanel_move_Gameobject =  layoutGameObject.transform.Find("_DailyRewardPanel_MOVE_").gameObject;
    }
}
