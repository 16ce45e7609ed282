/*
 * Creates a player view for the given player's data.
 */
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Game.PlayerView
{
    public interface IPlayerViewFactory
    {
        public IPlayerView Create(PlayerData playerData);
    }
}
