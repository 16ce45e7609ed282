/*
 * Picks the server-side view class for each player in a game. Humans get a networked view. Bots
 * get a scripted tutorial view in tutorial mode and an AI view in every other mode. All views
 * share one messenger and logger and receive the ServerPlayerData found for their player.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Server.PlayerViews;
using System;
using System.Collections.Generic;
using Tech.General;

namespace StickCricket.Logic.Game.Server.PlayerViews
{
    public class PlayerViewFactory : IPlayerViewFactory
    {
        private readonly GameSettings GameSettings;
        private readonly GameMessenger GameMessenger;
        /// <summary>
        /// Keyed by PlayerData; Create throws KeyNotFoundException for a player that is not in this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<PlayerData, ServerPlayerData> ServerPlayerData;
        private readonly ILogger ServerLogger;

        public PlayerViewFactory(GameSettings gameSettings, GameMessenger gameMessenger,
            Dictionary<PlayerData, ServerPlayerData> serverPlayerData, ILogger serverLogger)
        {
            GameSettings = gameSettings;
            GameMessenger = gameMessenger;
            ServerPlayerData = serverPlayerData;
            ServerLogger = serverLogger;
        }

        /// <summary>
        /// Any PlayerType other than Human or AI throws NotImplementedException.
        /// </summary>
        public IPlayerView Create(PlayerData playerData)
        {
            var serverPlayerData = ServerPlayerData[playerData];
            switch (playerData.PlayerType)
            {
                case PlayerType.Human:
                    return new NetworkedPlayerView(GameSettings.Mode, serverPlayerData, GameMessenger, ServerLogger,
                        GameSettings.Mode.Type);
                case PlayerType.AI:
                    // The tutorial bot gets no GameSettings; its bowlers and scores follow a fixed
                    // script.
                    if (GameSettings.Mode.Type == ModeType.Tutorial)
                    {
                        return new TutorialAIPlayerView(serverPlayerData, GameMessenger, ServerLogger, playerData.BotID);
                    }
                    return new AIPlayerView(serverPlayerData, GameMessenger, ServerLogger, playerData.BotID, GameSettings);
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
