/*
 * Wraps game settings and matchmaking data as two serialized byte arrays, settings first; the byte
 * constructor rebuilds them with each type's FromBytes in that same order.
 */
using StickCricket.Logic.Game;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{

    /// <summary>
    /// Packet from the lobby server requesting the best game server for
    /// the given settings
    /// </summary>
    public class FindGameServer : StickCricketPacket
    {
        public readonly GameSettings GameSettings;
        public readonly MatchmakingData MatchmakingData;

        public FindGameServer(GameSettings gameSettings, MatchmakingData matchmakingData) : base(PacketType.FindGameServer)
        {
            GameSettings = gameSettings;
            MatchmakingData = matchmakingData;

            var payloadWriter = new PayloadWriter();
            payloadWriter.PutArray(GameSettings.ToBytes());
            payloadWriter.PutArray(MatchmakingData.ToBytes());
            Payload = payloadWriter.GetPayload();
        }

        public FindGameServer(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            // GameSettings names both field and type; the static FromBytes call binds to the type.
            GameSettings = GameSettings.FromBytes(payloadReader.GetByteArray());
            MatchmakingData = MatchmakingData.FromBytes(payloadReader.GetByteArray());
        }
    }

}
