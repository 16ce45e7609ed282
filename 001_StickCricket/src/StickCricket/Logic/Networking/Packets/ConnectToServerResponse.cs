/*
 * Answers a client's connection attempt with a connected flag, the game server ID and a
 * ServerError code, in that payload order.
 */
using StickCricket.Logic.Game;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// Response to a client's request to connect to a game server.
    /// </summary>
    public class ConnectToServerResponse : StickCricketPacket
    {
        public readonly bool IsConnectedToServer;
        public readonly string GameServerID;
        public readonly ServerError Error;

        public ConnectToServerResponse(bool isConnectedToServer,
            string gameServerID, ServerError error) : base(PacketType.ConnectToServerResponse)
        {
            IsConnectedToServer = isConnectedToServer;
            GameServerID = gameServerID;
            Error = error;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(IsConnectedToServer);
            payloadWriter.Put(GameServerID);
            // The error enum is sent as a uint and cast back on receipt; a number with no matching
            // ServerError member still casts without failing.
            payloadWriter.Put((uint)Error);
            Payload = payloadWriter.GetPayload();
        }

        public ConnectToServerResponse(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            // Read order must match the write order: flag, ID, then error code.
            IsConnectedToServer = payloadReader.GetBool();
            GameServerID = payloadReader.GetString();
            Error = (ServerError) payloadReader.GetUInt();
        }
    }
}
