#region

using System;
using System.Diagnostics.CodeAnalysis;
using Tech.Networking;

#endregion

namespace StickCricket.Logic.Game.Scoring {
    /// <summary>
    /// RoundScore is a wrapper around a score and whether the player had lost the wicket this round
    /// </summary>
    public struct RoundScore {

        public readonly int Score;
        public readonly bool HasLostWicket;

        public RoundScore(int score, bool hasLostWicket) {
            Score = score;
            HasLostWicket = hasLostWicket;
        }

        /// <summary>
        /// Convert this struct into bytes
        /// </summary>
		public byte[] ToBytes() {
			// The writer puts the int before the bool, and FromBytes must read them back in the
			// same order.
			PayloadWriter writer = new PayloadWriter();
            writer.Put(Score);
            writer.Put(HasLostWicket);
			return writer.GetPayload();
		}

        /// <summary>
        /// Convert bytes into a struct
        /// </summary>
		public static RoundScore FromBytes(byte[] bytes) {
			// Expects the bytes produced by ToBytes; reordering either side would scramble the
			// fields.
			PayloadReader reader = new PayloadReader(bytes);
            int score = reader.GetInt();
            bool hasLostWicket = reader.GetBool();
            return new RoundScore(score, hasLostWicket);
        }

		[ExcludeFromCodeCoverage]
		public override string ToString()
		{
			return $"RoundScore => Score: {Score}, HasLostWicket: {HasLostWicket}";
		}
	}
}
