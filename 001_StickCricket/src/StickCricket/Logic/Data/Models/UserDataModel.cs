/*
 * Profile fields for the user, written and read under fixed string keys in the same order by
 * Serialise and Deserialise. It implements IDataModel directly, with a fixed Version of 1 and no
 * version checks when reading.
 */
using PriveZa.Data;

namespace StickCricket.Logic.Data.Models
{
    /// <summary>
    /// Data model for user profile properties, typically obtained from Facebook.
    /// </summary>
    public class UserDataModel : IDataModel
    {
        /// <summary>
        /// UserName, ProfilePicture and Flag default to empty rather than null until they are
        /// loaded or set; UserID has no default.
        /// </summary>
        public string UserName { get; set; } = string.Empty;

        public byte[] ProfilePicture { get; set; } = new byte[0];

        public string Flag { get; set; } = string.Empty;

        public UserDataModel()
        {
            
        }

        #region constants
        /// <summary>
        /// Serialise and Deserialise both go through these names, so a key must stay the same on
        /// both sides.
        /// </summary>
        private const string UserIDKey = "userId";
        private const string UserNameKey = "userName";
        private const string ProfilePictureKey = "profilePicture";
        private const string FlagKey = "flag";
        private const string CharacterIDKey = "characterId";
        private const string KitIDKey = "kitId";
        #endregion

        #region model members
        public int Version
        {
            get { return 1; }
        }

        public string DataModelName
        {
            get { return "user"; }
        }

        public string UserID { get; set; }
        public int CharacterID { get; set; }
        public int KitID { get; set; }
        #endregion

        #region serialisation/deserialisation methods
        public void Serialise(ISerialiser serialiser)
        {
            serialiser.WriteString(UserID, UserIDKey);
            serialiser.WriteString(UserName, UserNameKey);
            serialiser.WriteByteArray(ProfilePicture, ProfilePictureKey);
            serialiser.WriteString(Flag, FlagKey);
            serialiser.WriteInt(CharacterID,CharacterIDKey);
            serialiser.WriteInt(KitID,KitIDKey);
        }

        public void Deserialise(IDeserialiser deserialiser)
        {
            // Each read replaces the property's default with whatever the deserialiser returns for
            // that key.
            UserID = deserialiser.ReadString(UserIDKey);
            UserName = deserialiser.ReadString(UserNameKey);
            ProfilePicture = deserialiser.ReadByteArray(ProfilePictureKey);
            Flag = deserialiser.ReadString(FlagKey);
            CharacterID = deserialiser.ReadInt(CharacterIDKey);
            KitID = deserialiser.ReadInt(KitIDKey);
        }

        #endregion

        public override string ToString()
        {
            // ProfilePicture is formatted by byte[].ToString, which prints the type name rather
            // than the bytes.
            return string.Format("UserID:{0}, UserName:{1}, ProfilePicture:{2}, Flag:{3}, CharacterID:{4}, KitID:{5}", UserID, UserName, ProfilePicture, Flag, CharacterID, KitID);
        }
    }
}
