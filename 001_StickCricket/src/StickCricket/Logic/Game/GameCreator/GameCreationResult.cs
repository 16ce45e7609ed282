/*
 * Pairs a server error code with the created runner; the disconnect path in ClientGameCreator
 * passes a null runner.
 */
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Networking;

namespace StickCricket.Logic.Game.GameCreator
{
    public class GameCreationResult
    {
        public readonly ServerError Error;
        public readonly GameRunner.GameRunner GameRunner;

        public GameCreationResult(ServerError error, GameRunner.GameRunner gameRunner)
        {
            Error = error;
            GameRunner = gameRunner;
        }
    }
}
