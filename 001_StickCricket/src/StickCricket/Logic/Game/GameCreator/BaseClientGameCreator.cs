/*
 * Shared base for client-side game creators. It keeps the lobby player list and raises join and
 * leave events as players are added or removed. It also turns received GameData into a GameRunner:
 * it builds one view per player, finds the local human's view, stores the bot ID the server sent,
 * and passes the settings to the subclass's abstract overload, which constructs the concrete
 * runner.
 */
using System;
using System.Collections.Generic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;

namespace StickCricket.Logic.Game.GameCreator
{
    public abstract class BaseClientGameCreator : Transient, IGameCreator
    {
        protected readonly PlayerData PlayerData;
        protected readonly GameSettings GameSettings;
        protected IPlayerViewFactory PlayerViewFactory;


        public BaseClientGameCreator(PlayerData playerData, GameSettings ganeSettings,
            IPlayerViewFactory playerViewFactory) : base("Transient")
        {
            PlayerData = playerData;
            GameSettings = ganeSettings;
            PlayerViewFactory = playerViewFactory;
        }

        public event Action<PlayerData> PlayerJoinedLobby;
        public event Action<PlayerData> PlayerLeftLobby;

        public List<PlayerData> Players { get; private set; } = new List<PlayerData>();

        public abstract Future<GameCreationResult> CreateGame();

        protected abstract GameRunner.GameRunner CreateGameRunner(GameSettings gameSettings, GameRunnerSettings gameRunnerSettings);

        /// <summary>
        /// Views are matched to the local player with PlayerData ==, which compares name, ID,
        /// character data and type, so the server's copy matches the local instance.
        /// </summary>
        protected GameRunner.GameRunner CreateGameRunner(GameData gameData)
        {
            IPlayerView[] playerViews = new IPlayerView[gameData.Players.Count];
            IPlayerView humanPlayerView = null;

            for (int i = 0; i < playerViews.Length; i++)
            {
                playerViews[i] = PlayerViewFactory.Create(gameData.Players[i]);
                if (playerViews[i].PlayerData == PlayerData)
                {
                    humanPlayerView = playerViews[i];
                }
            }

            // Throws when no view's player equals this creator's PlayerData.
            if (humanPlayerView == null)
            {
                throw new InvalidOperationException("Something went wrong, we should always have a human view");
            }

            // Assuming that as we've received game data successfully, the bots have been sent out successfully aswell. We can save this data so that we
            // give the player different bots at the start of the next game.
            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.LastSeenBotID = gameData.UpdatedBotID;

            Globals.PlayerData.Save();

            GameRunnerSettings gameRunnerSettings = new GameRunnerSettings
            {
                GameID = gameData.GameID,
                PlayerViews = playerViews,
                HumanPlayerView = humanPlayerView
            };

            return CreateGameRunner(gameData.Settings, gameRunnerSettings);
        }

        /// <summary>
        /// Duplicates are found by PlayerData equality, not by reference, and throw
        /// ArgumentException; PlayerJoinedLobby is raised only after the list is updated.
        /// </summary>
        protected void AddPlayer(PlayerData player)
        {
            if (Players.Contains(player))
            {
                throw new ArgumentException("Attempting to add player that is already in Players list: " + player);
            }

            Players.Add(player);
            PlayerJoinedLobby?.Invoke(player);
        }

        /// <summary>
        /// Throws when no equal player is listed; List.Remove drops the first equal entry, which
        /// may be a different instance from the argument.
        /// </summary>
        protected void RemovePlayer(PlayerData player)
        {
            if (!Players.Contains(player))
            {
                throw new ArgumentException("Attempting to remove player that is not in Players list: " + player);
            }

            Players.Remove(player);
            PlayerLeftLobby?.Invoke(player);
        }
    }
}
