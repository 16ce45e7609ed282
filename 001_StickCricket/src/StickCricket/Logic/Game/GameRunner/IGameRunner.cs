/*
 * Declares a game runner that reports progress through over, round, game-start and game-end
 * events. LoadGame and RunGame each return a Transient, and it exposes the human player's view, a
 * running flag and every player's data.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.PlayerView;

using System;

using Tech.Flow;

namespace StickCricket.Logic.Game.GameRunner
{
    public interface IGameRunner
    {
        public event Action<StartOfOverData> OverStarted;
        public event Action<StartOfRoundData> RoundStarted;
        public event Action<EndOfRoundData> RoundFinished;
        public event Action<EndOfOverData> OverFinished;
        public event Action<EndOfGameData> GameFinished;

        public IPlayerView HumanPlayerView { get; }
        public bool IsRunning { get; }

        public Transient LoadGame();
        public Transient RunGame();
        public event Action GameStarted;
        public PlayerData[] GetPlayerData();
        /// <summary>
        /// Delete is the teardown call for a runner that is no longer needed.
        /// </summary>
        public void Delete();
    }
}
