/*
 * Describes a game mode as a type plus player, over and round counts, with a fixed four-field byte
 * layout and mode-aware equality. Fixed modes compare by type alone. Custom modes also compare all
 * three counts.
 */
using Tech.Networking;

namespace StickCricket.Logic.Game.Modes
{
    /// <summary>
    /// Values are cast to ushort in the payload, so renumbering them changes what FromBytes
    /// decodes.
    /// </summary>
    public enum ModeType
    {
        HeadToHead = 1,
        BattleRoyale = 2,
        Tutorial = 3,
        Custom = 4,
        Cricket = 5,
        Standard = 6,
    }

    public class GameMode
    {
        public readonly ModeType Type;

        public readonly ushort NumberOfPlayers;
        public readonly ushort NumberOfOvers;
        public readonly ushort NumberOfRounds;

        public GameMode(ModeType type, ushort numberOfPlayers, ushort numberOfOvers, ushort numberOfRounds)
        {
            Type = type;
            NumberOfPlayers = numberOfPlayers;
            NumberOfOvers = numberOfOvers;
            NumberOfRounds = numberOfRounds;
        }

        /// <summary>
        /// Four ushorts in this order: type, players, overs, rounds.
        /// </summary>
        public byte[] ToBytes()
        {
            PayloadWriter writer = new PayloadWriter();
            writer.Put((ushort)Type);
            writer.Put(NumberOfPlayers);
            writer.Put(NumberOfOvers);
            writer.Put(NumberOfRounds);
            return writer.GetPayload();
        }

        /// <summary>
        /// Returns a plain GameMode, not a subclass such as HeadToHeadMode; equality still holds
        /// because Equals uses an is check.
        /// </summary>
        public static GameMode FromBytes(byte[] bytes)
        {
            PayloadReader reader = new PayloadReader(bytes);
            ModeType type = (ModeType)reader.GetUShort();
            ushort numberOfPlayers = reader.GetUShort();
            ushort numberOfOvers = reader.GetUShort();
            ushort numberOfRounds = reader.GetUShort();

            return new GameMode(type, numberOfPlayers, numberOfOvers, numberOfRounds);
        }

        #region EQUALITY METHODS
        public override bool Equals(object other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // An is check, so a HeadToHeadMode and a deserialised GameMode of type HeadToHead
            // compare equal.
            if (!(other is GameMode))
            {
                return false;
            }

            return Equals((GameMode)other);
        }

        public bool Equals(GameMode other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // For non-custom types the counts are ignored, so two HeadToHead modes are equal even
            // if their counts differ. Custom modes need all three counts to match, so
            // CustomMode(2, 3, 6) and CustomMode(2, 3, 5) differ.
            if (Type == other.Type)
            {
                if (Type == ModeType.Custom)
                {
                    return NumberOfPlayers == other.NumberOfPlayers && NumberOfOvers == other.NumberOfOvers && NumberOfRounds == other.NumberOfRounds;
                }
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 763589382;
                hashCode = hashCode * -1521134295 + Type.GetHashCode();
                hashCode = hashCode * -1521134295 + NumberOfPlayers.GetHashCode();
                hashCode = hashCode * -1521134295 + NumberOfOvers.GetHashCode();
                hashCode = hashCode * -1521134295 + NumberOfRounds.GetHashCode();
                return hashCode;
            }
        }
        #endregion // EQUALITY METHODS

        /// <summary>
        /// Tutorial follows head-to-head rules as well.
        /// </summary>
        public bool UsesHeadToHeadRules()
        {
            return Type == ModeType.HeadToHead || Type == ModeType.Tutorial;
        }
    }
    
}
