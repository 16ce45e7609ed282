/*
 * Holds a match's mode and stadium and converts them to and from a byte payload. Only the
 * stadium's ID is written; reading rebuilds the stadium by looking that ID up in the loaded
 * metadata. Two settings are equal when their stadium IDs match and their modes are equal under
 * GameMode's rules.
 */
using System.Collections.Generic;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Stadiums;
using Tech.Networking;

namespace StickCricket.Logic.Game
{
    public class GameSettings
    {
        public readonly GameMode Mode;
        public readonly Meta.Data.Stadiums.Stadium StadiumData;

        public GameSettings(GameMode mode, Meta.Data.Stadiums.Stadium stadiumData)
        {
            Mode = mode;
            StadiumData = stadiumData;
        }

        /// <summary>
        /// Writes the mode's own payload as an array, then the stadium ID; FromBytes reads them
        /// back in the same order.
        /// </summary>
        public byte[] ToBytes()
        {
            PayloadWriter writer = new PayloadWriter();
            writer.PutArray(Mode.ToBytes());
            writer.Put(StadiumData.ID);
            return writer.GetPayload();
        }

        public static GameSettings FromBytes(byte[] bytes)
        {
            PayloadReader reader = new PayloadReader(bytes);
            GameMode mode = GameMode.FromBytes(reader.GetByteArray());
            uint stadiumDataID = reader.GetUInt();
            // The full stadium is looked up again by ID in MetaData.Instance.AllStadiums, so both
            // sides need the same stadium list.
            Meta.Data.Stadiums.Stadium stadiumData = MetaData.Instance.AllStadiums.Find((stadium) => stadium.ID == stadiumDataID);

            return new GameSettings(mode, stadiumData);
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

            // An exact type match is required here, unlike GameMode's is check, so an instance of
            // a subclass never equals a GameSettings.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            return Equals((GameSettings)other);
        }

        public bool Equals(GameSettings other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Stadiums are compared by ID rather than by reference, so settings read back from
            // bytes equal the settings that wrote them.
            return StadiumData.ID == other.StadiumData.ID &&
                   Mode.Equals(other.Mode);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = -1796936918;
                hashCode = hashCode * -1521134295 + EqualityComparer<GameMode>.Default.GetHashCode(Mode);
                hashCode = hashCode * -1521134295 + EqualityComparer<Meta.Data.Stadiums.Stadium>.Default.GetHashCode(StadiumData);
                return hashCode;
            }
        }
        #endregion // EQUALITY METHODS
    }
}
