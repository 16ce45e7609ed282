using System;

namespace StickCricket.Logic.Game.Player
{
    [Serializable]
    public enum PlayerState
    {
        InGame,
        Eliminated,
        Disconnected
    }
}
