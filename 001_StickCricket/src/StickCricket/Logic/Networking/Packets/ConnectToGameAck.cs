/*
 * Sends the players in a lobby to a client: a count followed by each player's serialized
 * PlayerData, decoded by reading the count and then that many blocks.
 */
using StickCricket.Logic.Game.Data;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class ConnectToGameAck : StickCricketPacket
    {
        public readonly PlayerData[] PlayersInLobby;

        public ConnectToGameAck(PlayerData[] playersInLobby) : base(PacketType.ConnectToGameAck)
        {
            PlayersInLobby = playersInLobby;
            var payloadWriter = new PayloadWriter();
            // The count goes first so the reader knows how many PlayerData blocks follow; an empty
            // lobby writes just 0.
            payloadWriter.Put(PlayersInLobby.Length);
            for (var i = 0; i < playersInLobby.Length; i++)
            {
                payloadWriter.PutArray(PlayersInLobby[i].ToBytes());
            }

            Payload = payloadWriter.GetPayload();
        }

        public ConnectToGameAck(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);

            var playerCount = payloadReader.GetInt();
            PlayersInLobby = new PlayerData[playerCount];
            // A count of 0 leaves an empty array and reads nothing further.
            for (var i = 0; i < playerCount; i++)
            {
                PlayersInLobby[i] = PlayerData.FromBytes(payloadReader.GetByteArray());
            }
        }
    }
}
