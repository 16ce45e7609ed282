/*
 * Packs a client's request to join a game: player data, game settings, the target game server ID
 * and a last-seen bot ID. Player data and settings are serialized by their own ToBytes and stored
 * as byte arrays, which the receiver reads with GetByteArray and hands back to each type's
 * FromBytes.
 */
using System.Diagnostics.CodeAnalysis;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// To be sent from the client to the server. Asks the server to put the
    /// client into a lobby to create a game.
    /// </summary>
    public class ConnectToGame : StickCricketPacket
    {
        public readonly PlayerData PlayerData;
        public readonly GameSettings GameSettings;
        public readonly string GameServerID;
        public readonly int LastSeenBotID;


        public ConnectToGame(
            PlayerData playerData, GameSettings gameSettings,
            string gameServerID, int lastSeenBotID) : base(PacketType.ConnectToGame)
        {
            PlayerData = playerData;
            GameSettings = gameSettings;
            GameServerID = gameServerID;
            LastSeenBotID = lastSeenBotID;

            var payloadWriter = new PayloadWriter();
            payloadWriter.PutArray(PlayerData.ToBytes());
            payloadWriter.PutArray(GameSettings.ToBytes());
            payloadWriter.Put(GameServerID);
            payloadWriter.Put(LastSeenBotID);
            Payload = payloadWriter.GetPayload();
        }


        /// <summary>
        /// Fields are read in write order: player data, settings, server ID, bot ID; a change to
        /// one constructor must be matched in the other.
        /// </summary>
        public ConnectToGame(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            // PlayerData names both the field and its type; C# binds the static FromBytes call to
            // the type, so this works before the field is assigned.
            PlayerData = PlayerData.FromBytes(payloadReader.GetByteArray());
            GameSettings = GameSettings.FromBytes(payloadReader.GetByteArray());
            GameServerID = payloadReader.GetString();
            LastSeenBotID = payloadReader.GetInt();
        }
        
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            var packetInformation = base.ToString();
            // Only the player name and server ID are added to the base description; settings and
            // bot ID are left out.
            packetInformation += "\n[PlayerName = " + PlayerData.PlayerName + ", GameServerID = " + GameServerID + "]";
            return packetInformation;
        }
    }
}
