/*
 * Tells the receiver that a player's state changed, sending the player ID and the PlayerState enum
 * as a uint.
 */
using System.Diagnostics.CodeAnalysis;
using StickCricket.Logic.Game.Player;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    public class PlayerStateChange : StickCricketPacket
    {
        public readonly string PlayerID;
        public readonly PlayerState State;


        public PlayerStateChange(string playerID, PlayerState state) : base(PacketType.PlayerStateChange)
        {
            PlayerID = playerID;
            State = state;

            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(PlayerID);
            // Writes the state parameter, which equals State; the receiver casts the uint back to
            // PlayerState without any range check.
            payloadWriter.Put((uint)state);
            Payload = payloadWriter.GetPayload();
        }

        public PlayerStateChange(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            PlayerID = payloadReader.GetString();
            State = (PlayerState)payloadReader.GetUInt();
        }
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            // Fields first, then the base description on the next line; excluded from coverage as
            // diagnostic output.
            string toString = $"[PlayerStateChange => PlayerID: {PlayerID}, State: {State}";
            toString += "\n" + base.ToString();
            return toString;
        }
    }
}
