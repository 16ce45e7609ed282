using StickCricket.Logic.Data;
using UnityEngine;

/// <summary>
/// Asset holding the identity colours given to the players of a game.
/// </summary>
public class PlayerIdentitiesObject : ScriptableObject
{
    public AllPlayerIdentitiesData Data;

    public AllPlayerIdentitiesData GetData()
    {
        return Data;
    }
}
