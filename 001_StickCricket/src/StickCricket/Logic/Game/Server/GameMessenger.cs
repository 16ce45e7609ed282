/*
 * Routes packets between the server and the players of one game, using a ServerPlayerData list it
 * shares with its creator. Outgoing packets go only to human players who are InGame, optionally
 * skipping one sender. Incoming network messages are matched to a player by endpoint and raised
 * again as PacketReceivedFromPlayer. The packet manager subscription lasts until the service is
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Tech.Flow;
using Tech.General;
using StickCricket.Logic.Game.Data;
using Tech.Networking;
using Tech.Networking.PacketManager;

namespace StickCricket.Logic.Game.Server
{
    public class GameMessenger : Service
    {
        public readonly ServerPacketManager PacketManager;
        /// <summary>
        /// Stored by reference, so players the owner adds or removes are seen by every send and
        /// lookup.
        /// </summary>
        public readonly List < ServerPlayerData > PlayerData;

        public event Action< PlayerData, Packet > PacketReceivedFromPlayer;
        
        public GameMessenger( ServerPacketManager packetManager, List < ServerPlayerData > playerData ) : base( "Service" )
        {
            PacketManager = packetManager;
            PlayerData = playerData;

            PacketManager.MessageReceived += onNetworkMessageReceived;

            // Unsubscribing on delete stops the packet manager from delivering messages to a
            // finished game.
            Deleted += t =>
            {
                Log.Info("Deleted GameMessenger", true);
                PacketManager.MessageReceived -= onNetworkMessageReceived;
            };
        }

        public void SendPacketToAllPlayers(Packet packet)
        {
            // A null sender means no one is excluded.
            SendPacketToOtherPlayers(null, packet);
        }

        /// <summary>
        /// Every eligible human other than playerToSend receives the packet; a null playerToSend
        /// reaches all of them.
        /// </summary>
        public void SendPacketToOtherPlayers( ServerPlayerData playerToSend , Packet packet )
        {
            for( int i = 0; i < PlayerData.Count; i++ )
            {
                if( shouldSendToPlayer( playerToSend, PlayerData[ i ] ) )
                {
                    PacketManager.SendPacket( packet, PlayerData[ i ].IPEndPoint );
                }
            }
        }

        public void SendPacketToPlayer(Packet packet, ServerPlayerData recipient)
        {
            // Uses the same filter, so a bot or non-InGame recipient is skipped without notice.
            if (shouldSendToPlayer(null, recipient))
            {
                PacketManager.SendPacket(packet, recipient.IPEndPoint);
            }
        }
        
        private bool shouldSendToPlayer(ServerPlayerData playerToSend, ServerPlayerData playerToReceive)
        {
            // Bots and players who are not InGame never receive, whoever the sender is.
            if (playerToReceive == null || playerToReceive.PlayerData.PlayerType != PlayerType.Human || playerToReceive.PlayerData.PlayerState != Player.PlayerState.InGame)
            {
                return false;
            }

            if (playerToSend == null)
            {
                return true;
            }

            // Otherwise every eligible player except the one holding the sender's PlayerData
            // receives it.
            return playerToReceive.PlayerData != playerToSend.PlayerData;
        }

        private void onNetworkMessageReceived(NetworkMessage message)
        {
            var player = getPlayerDataFromIPEndPoint(message.Sender);

            // Messages from endpoints that match no player are dropped.
            if (player != null)
            {
                PacketReceivedFromPlayer?.Invoke(player, message.Packet);
            }
        }

        private PlayerData getPlayerDataFromIPEndPoint( IPEndPoint ipEndPoint )
        {
            if (ipEndPoint == null)
            {
                Log.Error("IP EndPoint is null!");
            }

            if (PlayerData == null)
            {
                Log.Error("PlayerData is null!");
            }

            for( int i = 0; i < PlayerData.Count; i++ )
            {
                if (PlayerData[i] == null)
                {
                    Log.Error("Player Data at index " + i + " is null!");
                }
                
                // Entries without an endpoint are skipped, and the first matching endpoint wins.
                if (PlayerData[ i ].IPEndPoint == null)
                    continue;
                
                if( PlayerData[ i ].IPEndPoint.Equals( ipEndPoint ) )
                {
                    return PlayerData[ i ].PlayerData;
                }
            }

            return null;
        }

    }
}
