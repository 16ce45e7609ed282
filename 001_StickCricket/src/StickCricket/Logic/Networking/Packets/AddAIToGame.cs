/*
 * A packet that carries a single game ID. One constructor serializes the ID into the payload for
 * sending; the other lets the base class parse the received bytes and then reads the ID back from
 * Payload.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class AddAIToGame : StickCricketPacket
    {
        public string GameID;

        public AddAIToGame(string gameID) : base(PacketType.AddAIToGame)
        {
            this.GameID = gameID;

            PayloadWriter writer = new PayloadWriter();
            writer.Put(this.GameID);

            this.Payload = writer.GetPayload();
        }

        public AddAIToGame(byte[] bytes) : base(bytes)
        {
            PayloadReader payloadReader = new PayloadReader(this.Payload);
            this.GameID = payloadReader.GetString();
        }
    }
}
