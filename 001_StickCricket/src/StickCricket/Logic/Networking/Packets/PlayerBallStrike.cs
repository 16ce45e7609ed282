using StickCricket.Logic.Game.Batting;
using Tech.Networking;

namespace StickCricket.Logic.Networking.Packets
{
    /// <summary>
    /// A batting strike: who hit, how far off the perfect timing, and which zone.
    /// </summary>
    public class PlayerBallStrike : StickCricketPacket
    {
        public readonly string PlayerID;
        public readonly float BallHitPerfectTimeOffset;
        public readonly BattingHitZone BattingHitZone;

        /// <summary>
        /// A Packet that defined a player ball strike
        /// </summary>
        /// <param name="playerID">Player ID</param>
        /// <param name="timingOffset">Offset from the ball hitting the bat to the theoretically perfect time to hit it. It's
        /// what the batting hit visual indicator represents. </param>
        public PlayerBallStrike(string playerID, float timingOffset, BattingHitZone battingHitZone ) : base(PacketType.PlayerBallStrike)
        {
            PlayerID = playerID;
            BallHitPerfectTimeOffset = timingOffset;
            BattingHitZone = battingHitZone;

            // The timing offset is a raw float and the zone an enum cast to uint. The read order
            // must stay as player ID, offset, zone.
            var payloadWriter = new PayloadWriter();
            payloadWriter.Put(PlayerID);
            payloadWriter.Put(BallHitPerfectTimeOffset);
            payloadWriter.Put((uint) BattingHitZone);
            Payload = payloadWriter.GetPayload();
        }

        public PlayerBallStrike(byte[] bytes) : base(bytes)
        {
            var payloadReader = new PayloadReader(Payload);
            PlayerID = payloadReader.GetString();
            BallHitPerfectTimeOffset = payloadReader.GetFloat();
            // A zone value outside the enum is not checked here.
            BattingHitZone = (BattingHitZone)payloadReader.GetUInt();
        }
    }
}
