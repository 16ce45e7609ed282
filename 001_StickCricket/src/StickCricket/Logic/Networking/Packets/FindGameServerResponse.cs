/*
 * Reports whether a game server was found along with the server's address, port, ID and a player
 * ID. All five fields are written whatever the found flag says, so the reader always pulls all
 * five.
 */
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class FindGameServerResponse : StickCricketPacket
    {
        public readonly bool DidFindGameServer;
        public readonly string GameServerIPAddress;
        public readonly int GameServerPortNumber;
        public readonly string GameServerID;
        public readonly string PlayerID;

        public FindGameServerResponse(bool didFindGameServer,
            string ipAddress, int portNumber, string gameServerID, string playerID) : base(PacketType.FindGameServerResponse)
        {
            DidFindGameServer = didFindGameServer;
            GameServerIPAddress = ipAddress;
            GameServerPortNumber = portNumber;
            GameServerID = gameServerID;
            PlayerID = playerID;

            var payloadWriter = new PayloadWriter();
            // Fixed layout: bool, string, int, string, string; no field is skipped on failure,
            // unlike AddAIToGameResponse, so the reader needs no branching.
            payloadWriter.Put(DidFindGameServer);
            payloadWriter.Put(GameServerIPAddress);
            payloadWriter.Put(GameServerPortNumber);
            payloadWriter.Put(GameServerID);
            payloadWriter.Put(PlayerID);
            Payload = payloadWriter.GetPayload();
        }

        public FindGameServerResponse(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            DidFindGameServer = payloadReader.GetBool();
            GameServerIPAddress = payloadReader.GetString();
            GameServerPortNumber = payloadReader.GetInt();
            GameServerID = payloadReader.GetString();
            PlayerID = payloadReader.GetString();
        }
    }
}
