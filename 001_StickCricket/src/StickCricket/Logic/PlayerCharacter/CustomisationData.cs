/*
 * Holds a player's chosen character and uniform plus skin and hair colour indices kept per
 * character. Changes are saved through the player data model, and the object travels over the
 * network in a fixed binary layout. Skin and hair are four-slot arrays indexed by the character's
 * numeric value minus one, so each character keeps its own colours while Character picks which
 * ones are read. Each Update method mutates one field, then asks PlayerDataModel to refresh
 * character data. Equality and hashing look at Character alone.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using Tech.General;
using Tech.Networking;

namespace StickCricket.Logic.PlayerCharacter
{
    public class CustomisationData : IEquatable<CustomisationData>
    {
        public CharacterType Character;
        public int UniformID;
        public int[] SkinColourIndicies;
        public int[] HairColourIndicies;

        /// <summary>
        /// Field initializers create new default arrays for each instance, so updating one object's
        /// skin or hair never changes another's defaults.
        /// </summary>
        private readonly int[] _defaultSkinIndicies = {0, 2, 1, 3};
        private readonly int[] _defaultHairIndicies = {0, 3, 1, 3};

        public CustomisationData(CharacterType character, int uniformID){
            Character = character;
            UniformID = uniformID;
            SkinColourIndicies = _defaultSkinIndicies;
            HairColourIndicies = _defaultHairIndicies;
        }

        public CustomisationData(CharacterType character, int uniformID, int skinIndex, int hairIndex)
        {
            Character = character;
            UniformID = uniformID;
            SkinColourIndicies = new[]{skinIndex, skinIndex, skinIndex, skinIndex};
            HairColourIndicies = new[]{hairIndex, hairIndex, hairIndex, hairIndex};
        }
        
        /// <summary>
        /// Stores the given arrays directly, so the object and the caller share them. ToBytes needs
        /// each array to hold at least four entries.
        /// </summary>
        public CustomisationData(CharacterType character, int uniformID, int[] skinIndicies, int[] hairIndicies)
        {
            Character = character;
            UniformID = uniformID;
            SkinColourIndicies = skinIndicies;
            HairColourIndicies = hairIndicies;
        }

        /// <summary>
        /// Indexes by the character's numeric value minus one: a character valued 3 reads slot 2.
        /// Values below 1 or beyond the array length throw an index exception.
        /// </summary>
        public int GetCurrentCharacterSkin(){
            return SkinColourIndicies[(int)Character - 1];
        }

        public int GetCurrentCharacterHair(){
            return HairColourIndicies[(int)Character - 1];
        }

        /// <summary>
        /// Each Update method changes one field in memory and then asks the player's data model to
        /// refresh its character data.
        /// </summary>
        public void UpdateCharacter(CharacterType character)
        {
            Character = character;
            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.UpdateCharacterData();
        }

        public void UpdateUniform(int uniformID)
        {
            UniformID = uniformID;
            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.UpdateCharacterData();
        }
        
        /// <summary>
        /// Writes only the current character's slot, so set Character first when changing another
        /// character's colours.
        /// </summary>
        public void UpdateSkinForCharacter(int skinIndex)
        {
            SkinColourIndicies[(int)Character - 1] = skinIndex;
            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.UpdateCharacterData();
        }
        
        public void UpdateHairForCharacter(int hairIndex)
        {
            HairColourIndicies[(int)Character - 1] = hairIndex;
            PlayerDataModel playerDataModel = Globals.PlayerData.GetDataModel<PlayerDataModel>();
            playerDataModel.UpdateCharacterData();
        }
        
        #region Networking
        
        /// <summary>
        /// Layout: a ushort character, a uint uniform ID, then four uint skin indices and four uint
        /// hair indices. FromBytes reads the same order, so both must change together.
        /// </summary>
        public byte[] ToBytes()
        {
            PayloadWriter payload = new PayloadWriter();

            payload.Put((ushort) Character);
            payload.Put((uint) UniformID);

            for (int ii = 0; ii < 4; ++ii)
                payload.Put((uint) SkinColourIndicies[ii]);

            for (int ii = 0; ii < 4; ++ii)
                payload.Put((uint) HairColourIndicies[ii]);

            return payload.GetPayload();
        }

        /// <summary>
        /// Always returns four-slot arrays whatever the sender's arrays held; ints pass through
        /// uint, which keeps their bits unchanged.
        /// </summary>
        public static CustomisationData FromBytes(byte[] bytes)
        {
            var payload = new PayloadReader(bytes);

            var character = (CharacterType) payload.GetUShort();
            var uniformID = (int) payload.GetUInt();

            var skinIndicies = new int[4];
            for (int ii = 0; ii < 4; ++ii)
                skinIndicies[ii] = (int) payload.GetUInt();

            var hairIndicies = new int[4];
            for (int ii = 0; ii < 4; ++ii)
                hairIndicies[ii] = (int) payload.GetUInt();
            
            return new CustomisationData(character, uniformID, skinIndicies, hairIndicies);
        }
        
        #endregion
        
        #region Equality
        
        /// <summary>
        /// Handles a null left side without calling Equals; two nulls are equal.
        /// </summary>
        public static bool operator ==(CustomisationData characterData, CustomisationData other)
        {
            if (ReferenceEquals(characterData, null))
                return ReferenceEquals(other, null);
            
            return characterData.Equals(other);
        }

        public static bool operator !=(CustomisationData characterData, CustomisationData other)
        {
            if (ReferenceEquals(characterData, null))
                return !ReferenceEquals(other, null);
            
            return !characterData.Equals(other);
        }
        
        /// <summary>
        /// Only Character is compared: two objects with the same character but different uniforms
        /// or colours count as equal.
        /// </summary>
        public bool Equals(CustomisationData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Character == other.Character;
        }

        public override bool Equals(object other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            var otherCharacterData = other as CustomisationData;
            if (otherCharacterData == null)
                return false;
            return Equals(otherCharacterData);
        }
        
        /// <summary>
        /// Built from Character alone, matching Equals, so equal objects always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 224382000;


            hashCode += Character.GetHashCode();
            return hashCode;
        }
        #endregion

        #region To String
        
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return $"Character: {Character}";
        }
        #endregion
    }
}
