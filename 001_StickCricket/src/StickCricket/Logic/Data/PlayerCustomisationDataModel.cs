/*
 * Stores which characters, uniforms and uniform tiers the player owns, and drives a notification
 * flag for newly unlocked tiers. Characters, uniform IDs and tier numbers are saved as
 * count-prefixed int lists. _tiersUnlocked and ShowIndicator are not saved, so they start from the
 * constructor defaults each time the model is created. The defaults are tiers 1 and 2, the
 * IronSteel character and the ID of the first uniform tier.
 */
using System.Collections.Generic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Meta.Data.Uniforms;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Utility;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    /// <summary>
    /// Data Model for storing the current player selection CharacterType and KitType
    /// </summary>
    public class PlayerCustomisationDataModel : BaseDataModel
    {
        private List<CharacterType> _unlockedCharacters = new List<CharacterType>();
        public List<CharacterType> UnlockedCharacters => _unlockedCharacters;

        private List<int> purchasedUniforms = new List<int>();
        private List<int> _purchasedTiers = new List<int>();
        /// <summary>
        /// Tier IDs already announced by DoShowIndicator; kept in memory only.
        /// </summary>
        public List<string> _tiersUnlocked { get; private set; }

        public List<int> PurchasedUniforms => purchasedUniforms;
        public List<int> PurchasedTiers => _purchasedTiers;

        /// <summary>
        /// Once true, DoShowIndicator keeps returning true until something outside this class sets
        /// it back to false.
        /// </summary>
        public bool ShowIndicator;

        public PlayerCustomisationDataModel()
        {
            _purchasedTiers.Add(1);
            _purchasedTiers.Add(2);
            _tiersUnlocked = new List<string>
            {
                new AllUniformTierData().Data[0].ID
            };
            ShowIndicator = false;
            _unlockedCharacters.Add(CharacterType.IronSteel);
        }

        public override int Version
        {
            get { return 2; }
        }

        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);

            //Store the characters that are unlocked
            serialiser.WriteInt(_unlockedCharacters.Count, string.Empty);
            for (int i = 0; i < _unlockedCharacters.Count; i++)
            {
                // Each character is cast to ushort before being widened to int, and Deserialise
                // reverses this, so values outside the ushort range do not round-trip.
                serialiser.WriteInt((ushort) _unlockedCharacters[i], string.Empty);
            }

            serialiser.WriteInt(purchasedUniforms.Count, string.Empty);
            for (int i = 0; i < purchasedUniforms.Count; i++)
            {
                serialiser.WriteInt(purchasedUniforms[i], string.Empty);
            }

            serialiser.WriteInt(_purchasedTiers.Count, string.Empty);
            for (int i = 0; i < _purchasedTiers.Count; i++)
            {
                serialiser.WriteInt(_purchasedTiers[i], string.Empty);
            }
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);

            // Version 1 saves hold no character list, so the default IronSteel unlock stays.
            if (DeserialisedVersion >= 2)
            {
                _unlockedCharacters.Clear();
                //load the characters that are unlocked
                var characterCount = deserialiser.ReadInt(string.Empty);
                for (int i = 0; i < characterCount; i++)
                {
                    var characterChosen = (CharacterType)(ushort)deserialiser.ReadInt(string.Empty);
                    _unlockedCharacters.Add(characterChosen);
                }
            }

            // The uniform and tier lists are read for every version.
            purchasedUniforms.Clear();
            var count = deserialiser.ReadInt(string.Empty);

            for (int i = 0; i < count; i++)
            {
                purchasedUniforms.Add(deserialiser.ReadInt(string.Empty));
            }

            _purchasedTiers.Clear();
            var countTiers = deserialiser.ReadInt(string.Empty);
            for (int i = 0; i < countTiers; i++)
            {
                _purchasedTiers.Add(deserialiser.ReadInt(string.Empty));
            }
        }

        /// <summary>
        /// Records uniformTier + 1 as the tier number, so a purchase at tier 2 stores 3. Duplicates
        /// are not checked and nothing is saved here.
        /// </summary>
        public void PurchaseUniform(int uniformID, int uniformTier)
        {
            purchasedUniforms.Add(uniformID);
            _purchasedTiers.Add(uniformTier + 1);
        }

        public bool DoesPlayerOwnUniform(int uniformID)
        {
            for (int i = 0; i < purchasedUniforms.Count; i++)
            {
                if (purchasedUniforms[i] == uniformID)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsTierUnlocked(int tierID)
        {
            for (int i = 0; i < _purchasedTiers.Count; i++)
            {
                if (_purchasedTiers[i] == tierID)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Compares each index into AllUniformTierData.Data with the stored tier numbers and flags
        /// the first tier that is owned but not yet announced. It records that tier's ID so the
        /// tier is flagged only once. With tiers {1, 2} and only Data[0].ID recorded, index 0 is
        /// not owned and index 1 is, so Data[1].ID is added and true is returned.
        /// </summary>
        public bool DoShowIndicator()
        {
            if (ShowIndicator)
            {
                return true;
            }

            var allUniformTiers = new AllUniformTierData();
            for (var i = 0; i < allUniformTiers.Data.Count; i++)
            {
                if (IsTierUnlocked(i) && !_tiersUnlocked.Contains(allUniformTiers.Data[i].ID))
                {
                    _tiersUnlocked.Add(allUniformTiers.Data[i].ID);
                    ShowIndicator = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the given character type to the list of characters the player has unlocked
        /// </summary>
        /// <param name="charType"></param>
        public void UnlockCharacterTier(CharacterType charType)
        {
            // Adds without checking for duplicates and saves straight away.
            _unlockedCharacters.Add(charType);
            Globals.PlayerData.Save();
        }

        /// <summary>
        /// Checks to see if the given CharacterType has been added to the list of unlocked characters
        /// </summary>
        public bool IsCharacterUnlocked(CharacterType charType)
        {
            // Linear search over the unlocked list, so a duplicated entry still reads as unlocked.
            for (int i = 0; i < _unlockedCharacters.Count; i++)
            {
                if (_unlockedCharacters[i] == charType)
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
