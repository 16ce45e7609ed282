using StickCricket.Logic.PlayerCharacter;
using UnityEngine;

/// <summary>
/// Asset holding one selectable character's data.
/// </summary>
public class CharacterDataCustomisationObject : ScriptableObject
{
    public CharacterData Data;

    public CharacterData GetData()
    {
        return Data;
    }
}
