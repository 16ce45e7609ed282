/*
 * Same joining request as ConnectToGame, with matchmaking data placed in front. Three serialized
 * objects go in as byte arrays, followed by the server ID string and the bot ID int, and the byte
 * constructor reads them back in exactly that sequence.
 */
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{

    public class ConnectToGameForMatchMaking : StickCricketPacket
    {
        public readonly MatchmakingData MatchMakingData;
        public readonly PlayerData PlayerData;
        public readonly GameSettings GameSettings;
        public readonly string GameServerID;
        public readonly int LastSeenBotID;

        public ConnectToGameForMatchMaking(MatchmakingData matchmakingData, PlayerData playerData, 
            GameSettings gameSettings, string gameServerID, int lastSeenBotID) : base(PacketType.ConnectToGameForMatchMaking)
        {
            MatchMakingData = matchmakingData;
            PlayerData = playerData;
            GameSettings = gameSettings;
            GameServerID = gameServerID;
            LastSeenBotID = lastSeenBotID;

            var payloadWriter = new PayloadWriter();
            // Matchmaking data is written ahead of the player data and read first, so both orders
            // must change together.
            payloadWriter.PutArray(MatchMakingData.ToBytes());
            payloadWriter.PutArray(PlayerData.ToBytes());
            payloadWriter.PutArray(GameSettings.ToBytes());
            payloadWriter.Put(GameServerID);
            payloadWriter.Put(LastSeenBotID);
            Payload = payloadWriter.GetPayload();
        }

        public ConnectToGameForMatchMaking(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            MatchMakingData = MatchmakingData.FromBytes(payloadReader.GetByteArray());
            PlayerData = PlayerData.FromBytes(payloadReader.GetByteArray());
            GameSettings = GameSettings.FromBytes(payloadReader.GetByteArray());
            GameServerID = payloadReader.GetString();
            LastSeenBotID = payloadReader.GetInt();
        }
    }
}
