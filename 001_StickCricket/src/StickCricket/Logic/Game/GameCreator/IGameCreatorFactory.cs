/*
 * Builds a game creator bound to one server and one set of game settings.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Networking.Servers;

namespace StickCricket.Logic.Game.GameCreator
{
    public interface IGameCreatorFactory
    {
        public IGameCreator Create(IServer server, GameSettings gameSettings);
    }
}
