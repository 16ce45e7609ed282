/*
 * Chooses which player view represents each player in a networked match. The local player's view
 * is built once in the constructor and handed out on every matching call, except in Tutorial mode,
 * where a new tutorial view is made each time. Every other player gets a new remote view fed from
 * the server's packet manager.
 */
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Networking.Servers;
using StickCricket.View.Game.PlayerView;
using StickCricket.View.Tutorial;
using Tech.General;

namespace StickCricket.View.Game.PlayerView
{
    public class NetworkedPlayerViewFactory : IPlayerViewFactory
    {
        private readonly PlayerData LocalPlayerData;
        private readonly IServer Server;
        private readonly HumanPlayerView HumanPlayerView;
        private readonly GameSettings GameSettings;
        
        public NetworkedPlayerViewFactory(PlayerData localPlayerData, IServer server, GameSettings gameSettings)
        {
            LocalPlayerData = localPlayerData;
            Server = server;
            GameSettings = gameSettings;

            HumanPlayerView = new HumanPlayerView(LocalPlayerData, Server, GameSettings.Mode.Type);
        }

        public IPlayerView Create(PlayerData playerData)
        {
            Log.Warning("LocalPlayerData: " + LocalPlayerData);
            Log.Warning("PlayerData: " + playerData);

            // The player is matched with ==, so the caller must pass the same PlayerData this
            // factory was given.
            if (LocalPlayerData == playerData)
            {
                Log.Warning("Create Human Player");
                if (GameSettings.Mode.Type == ModeType.Tutorial)
                {
                    return new TutorialHumanPlayerView(LocalPlayerData, Server, ModeType.Tutorial);
                }
               return HumanPlayerView;
            }
            
            Log.Warning("Create Remote Player");
            return new RemotePlayerView(playerData, Server.PacketManager);
        }
    }
}
