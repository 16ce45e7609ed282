/*
 * Pairs a player's game data with the network endpoint the server uses for them; both are set once
 * in the constructor and are read-only from outside.
 */
using StickCricket.Logic.Game.Data;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace StickCricket.Logic.Game.Server
{
    public class ServerPlayerData
    {
        public ServerPlayerData(PlayerData playerData, IPEndPoint ipEndPoint)
        {
            PlayerData = playerData;
            IPEndPoint = ipEndPoint;
        }

        public PlayerData PlayerData { get; private set; }
        /// <summary>
        /// Null for the tutorial bot, which ServerTutorialGameCreator builds without an endpoint.
        /// </summary>
        public IPEndPoint IPEndPoint { get; private set; }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return $"ServerPlayerData => IPEndPoint: {IPEndPoint}, PlayerData: {PlayerData}";
        }
    }
}
