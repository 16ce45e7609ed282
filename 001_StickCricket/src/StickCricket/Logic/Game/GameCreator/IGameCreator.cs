/*
 * Declares lobby-side game creation: events report players joining and leaving, the player list is
 * kept, and CreateGame returns a Future result.
 */
using StickCricket.Logic.Game.Data;
using System;
using System.Collections.Generic;
using Tech.Flow;

namespace StickCricket.Logic.Game.GameCreator
{
    public interface IGameCreator
    {
        public event Action<PlayerData> PlayerJoinedLobby;
        public event Action<PlayerData> PlayerLeftLobby;
        public List<PlayerData> Players { get; }
        public Future<GameCreationResult> CreateGame();
        public void Delete();
    }
}
