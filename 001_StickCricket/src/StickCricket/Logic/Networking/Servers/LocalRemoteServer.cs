/*
 * Runs the game-server side inside the client process for local play. It answers connect requests
 * itself, builds a game creator suited to each request, runs the resulting game and acknowledges
 * the player with the current player list. It is built with the GameLift flag off, so connecting
 * binds the default port directly. It holds at most one running game reference, which is cleared
 * when that game is deleted and deleted on Dispose.
 */
using System;
using System.Net;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.GameCreator;
using StickCricket.Logic.Game.Server;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.General;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Servers
{
    public class LocalRemoteServer : RemoteServer
    {
        /// <summary>
        /// Passes false so the base ConnectAsync binds straight to the default port instead of
        /// scanning for a free one.
        /// </summary>
        public LocalRemoteServer(PlayerData tutorialBot) : base(false)
        {
            DummyServerID = new Guid().ToString();
            TutorialBot = tutorialBot;
        }
        
        /// <summary>
        /// Deletes the running game only if one is held and not already deleted, then lets the base
        /// dispose the packet manager.
        /// </summary>
        public override void Dispose()
        {
            if(_runningGame != null && _runningGame.IsDeleted == false)
                _runningGame.Delete();
            
            base.Dispose();
        }

        #region Server Connection and Setup
        
        protected override string GameServerID => DummyServerID;
        /// <summary>
        /// Set when game creation completes and reset to null by the game's Deleted event; a later
        /// connect request replaces it.
        /// </summary>
        private Transient _runningGame;
        private readonly string DummyServerID;
        private readonly PlayerData TutorialBot;

        public override void PlayerConnectedToGame(IPEndPoint endPoint, ConnectToGame connectToGamePacket)
        {
            var gameCreator = getGameCreator(connectToGamePacket.GameSettings, null, connectToGamePacket.LastSeenBotID);
            var creatorFuture =  gameCreator.CreateGame();
            // Attached before the player is added so it is in place however soon creation
            // finishes; it starts the game and tracks its lifetime.
            creatorFuture.Arrived += creationResult =>
            {
                _runningGame = creationResult.GameRunner.RunGame();
                _runningGame.Deleted += transient =>{ _runningGame = null; };
            };
            gameCreator.AddPlayer(new ServerPlayerData(connectToGamePacket.PlayerData, endPoint));
            
            Log.Info("Received Connect To Game Request. Send Ack");
            
            // Snapshot of the players after this one is added, sent back so the client sees who is
            // already in the game.
            PlayerData[] firstPlayers = gameCreator.Players.ToArray();
            var packet = new ConnectToGameAck(firstPlayers);
            PacketManager.SendPacket(packet, endPoint);  
        }
        
        public override void PlayerConnectedToGame(IPEndPoint endPoint, ConnectToGameForMatchMaking connectToGamePacket)
        {
            var gameCreator = getGameCreator(connectToGamePacket.GameSettings, connectToGamePacket.MatchMakingData, connectToGamePacket.LastSeenBotID);
            var creatorFuture =  gameCreator.CreateGame();
            creatorFuture.Arrived += creationResult =>
            {
                _runningGame = creationResult.GameRunner.RunGame();
                _runningGame.Deleted += transient =>{ _runningGame = null; };
            };
            gameCreator.AddPlayer(new ServerPlayerData(connectToGamePacket.PlayerData, endPoint));
            
            Log.Info("Received Connect To Game Request. Send Ack");
            
            PlayerData[] firstPlayers = gameCreator.Players.ToArray();
            var packet = new ConnectToGameAck(firstPlayers);
            PacketManager.SendPacket(packet, endPoint);  
        }

        /// <summary>
        /// Tutorial mode wins over everything: the tutorial creator gets the configured bot and
        /// ignores the matchmaking data and botID. Otherwise matchmaking data is used when present.
        /// The plain ConnectToGame path always passes null, so it falls through to the stadium's
        /// TrophyUnlock value.
        /// </summary>
        private BaseServerGameCreator getGameCreator(GameSettings gameSettings, MatchmakingData? matchMakingData, int botID)
        {
            if (gameSettings.Mode.Type == ModeType.Tutorial)
            {
                return new ServerTutorialGameCreator(gameSettings, PacketManager, TutorialBot);
            }
            if (matchMakingData.HasValue)
            {
                return new ServerGameCreator(gameSettings, PacketManager, botPlayerIDGenerator, matchMakingData.Value, botID);
            }
            return new ServerGameCreator(gameSettings, PacketManager, botPlayerIDGenerator, gameSettings.StadiumData.TrophyUnlock, botID);
        }

        /// <summary>
        /// Handed to the creators as a delegate; each call returns a future that already holds a
        /// fresh random GUID string.
        /// </summary>
        private Future<string> botPlayerIDGenerator()
        {
            var future = new Future<string>();
            future.SetValue(Guid.NewGuid().ToString());
            return future;
        }
        
        #endregion

    }
}
