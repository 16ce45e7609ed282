using StickCricket.View.Screens.Game.GameLeaderboardScreen;
using UnityEngine;

/// <summary>
/// Asset holding the layout settings of the in-game player list.
/// </summary>
public class GamePlayerListSettingsObject : ScriptableObject
{
    public GamePlayerListSettings Data;

    public GamePlayerListSettings GetData()
    {
        return Data;
    }
}
