/*
 * Carries the server's answer to a request to add an AI player: a success flag plus, only on
 * success, the AI player's ID, written to the payload by one constructor and read back by the
 * other.
 */
using System;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{

    public class AddAIToGameResponse : StickCricketPacket
    {
        public readonly bool Success;
        public readonly string AIPlayerID;
        public AddAIToGameResponse(string aiPlayerID) : base(PacketType.AddAIToGameResponse)
        {
            if (aiPlayerID == null) throw new InvalidOperationException("Null player ID is not allowed");
            // An empty ID marks failure, so passing "" yields Success false and a payload holding
            // only the flag.
            Success = !string.IsNullOrEmpty(aiPlayerID);
            AIPlayerID = aiPlayerID;
            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(Success);
            if (Success)
            {
                payloadWriter.Put(AIPlayerID);
            }
            Payload = payloadWriter.GetPayload();
        }
        public AddAIToGameResponse(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            Success = payloadReader.GetBool();
            if (Success)
            {
                AIPlayerID = payloadReader.GetString();
            }
            else
            {
                // Failure payloads carry no ID, so the reader substitutes an empty string instead
                // of leaving null.
                AIPlayerID = String.Empty;
            }
        }
    }
}
