/*
 * Carries the client's version number to the server as the packet's only payload value, a uint
 * written by one constructor and read back by the other.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class ConnectToServer : StickCricketPacket
    {
        public readonly uint ClientVersion;

        public ConnectToServer(uint clientVersion) : base(PacketType.ConnectToServer)
        {
            ClientVersion = clientVersion;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(ClientVersion);
            Payload = payloadWriter.GetPayload();
        }

        public ConnectToServer(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            ClientVersion = payloadReader.GetUInt();
        }
    }
}
