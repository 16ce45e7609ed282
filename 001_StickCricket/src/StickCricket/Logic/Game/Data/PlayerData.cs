/*
 * Describes one match participant, human or bot, with profile fields, customisation, a card deck,
 * and a state whose changes raise StateChanged. ToBytes and FromBytes carry every field except the
 * state, and a decoded copy always starts as InGame. Equality uses only name, ID, character data
 * and player type, so a copy decoded from a packet compares equal to the local instance. The game
 * creators rely on this to match lobby players and to find the human's view.
 */
using System;
using System.Collections.Generic;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.PlayerCharacter;
using Tech.General;
using Tech.Networking;

namespace StickCricket.Logic.Game.Data
{
    public class PlayerData : IEquatable<PlayerData>
    {
        private PlayerState _playerState;

        /// <summary>
        /// botID defaults to -1 and playerState to InGame; the state is assigned through the
        /// property, so construction follows the same transition rules.
        /// </summary>
        public PlayerData(string playerName, string playerID, byte[] playerAvatar, string playerCountryCode, int playerStarsCount,
            CustomisationData characterData, PlayerCardDeck bowlerDeck, PlayerType playerType, int botID = -1, PlayerState playerState = PlayerState.InGame)
        {
            PlayerName = playerName;
            PlayerID = playerID;
            PlayerAvatar = playerAvatar;
            PlayerCountryCode = playerCountryCode;
            PlayerStarsCount = playerStarsCount;
            CharacterData = characterData;
            CardDeck = bowlerDeck;
            PlayerType = playerType;
            BotID = botID;
            PlayerState = playerState;
        }

        public string PlayerName { get; set; }
        public string PlayerID { get; set; }
        public byte[] PlayerAvatar { get; set; }
        public string PlayerCountryCode { get; set; }
        public int PlayerStarsCount { get; set; }
        public CustomisationData CharacterData { get; set; }
        public PlayerCardDeck CardDeck { get; set; }
        public PlayerType PlayerType { get; set; }
        public int BotID { get; set; }

        /// <summary>
        /// Assigning the value already held does nothing and raises no event.
        /// </summary>
        public PlayerState PlayerState
        {
            get => _playerState;
            set
            {
                if (value != _playerState)
                {
                    // Once a player is Eliminated, a change to Disconnected is dropped with a
                    // warning, so a later connection drop does not overwrite the elimination.
                    if (_playerState == PlayerState.Eliminated && value == PlayerState.Disconnected)
                    {
                        Log.Warning("Can't set player state from Disconnected to Eliminated. Ignoring.");
                        return;
                    }
                    _playerState = value;
                    // Raised after the field is updated, so handlers reading PlayerState see the
                    // new value.
                    StateChanged?.Invoke(_playerState);
                }
            }
        }

        public event Action<PlayerState> StateChanged;

        /// <summary>
        /// Nested objects are written as byte arrays, PlayerType goes out as a uint, and
        /// PlayerState is not written; FromBytes reads in exactly this order.
        /// </summary>
        public byte[] ToBytes()
        {
            PayloadWriter payloadWriter = new PayloadWriter();
            payloadWriter.Put(PlayerName);
            payloadWriter.Put(PlayerID);
            payloadWriter.PutArray(PlayerAvatar);
            payloadWriter.Put(PlayerCountryCode);
            payloadWriter.Put(PlayerStarsCount);
            payloadWriter.PutArray(CharacterData.ToBytes());
            payloadWriter.PutArray(CardDeck.ToBytes());
            payloadWriter.Put(BotID);
            payloadWriter.Put((uint) PlayerType);
            return payloadWriter.GetPayload();
        }

        public static PlayerData FromBytes(byte[] bytes)
        {
            PayloadReader payloadReader = new PayloadReader(bytes);
            string playerName = payloadReader.GetString();
            string playerID = payloadReader.GetString();
            byte[] playerAvatar = payloadReader.GetByteArray();
            string playerCountryCode = payloadReader.GetString();
            // The stars count is read into playerTrophies and passed on as the stars argument.
            int playerTrophies = payloadReader.GetInt();
            CustomisationData charCustomisationData = CustomisationData.FromBytes(payloadReader.GetByteArray());
            PlayerCardDeck playerCardDeck = PlayerCardDeck.FromBytes(payloadReader.GetByteArray());
            int botID = payloadReader.GetInt();
            PlayerType playerType = (PlayerType) payloadReader.GetUInt();

            return new PlayerData(playerName, playerID, playerAvatar, playerCountryCode, playerTrophies,
                charCustomisationData, playerCardDeck, playerType, botID, PlayerState.InGame);
        }

        #region IEQUALITABLE

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise the result comes from value equality
        /// via Equals.
        /// </summary>
        public static bool operator ==(PlayerData playerData, PlayerData other)
        {
            if (ReferenceEquals(playerData, null)) return ReferenceEquals(other, null);
            return playerData.Equals(other);
        }

        public static bool operator !=(PlayerData playerData, PlayerData other)
        {
            if (ReferenceEquals(playerData, null)) return !ReferenceEquals(other, null);
            return !playerData.Equals(other);
        }

        public bool Equals(PlayerData other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Avatar, country, stars, deck, bot ID and state are ignored here; CharacterData is
            // compared with its own == operator.
            return PlayerName == other.PlayerName && PlayerID == other.PlayerID && CharacterData == other.CharacterData && PlayerType == other.PlayerType;
        }

        public override bool Equals(object other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (!(other is PlayerData playerData)) return false;

            return Equals(playerData);
        }

        /// <summary>
        /// Hashes a subset of the fields Equals compares (CharacterData is left out), so equal
        /// players always get equal hashes; unchecked lets the multiplications wrap instead of
        /// throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 374002588;

                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PlayerName);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(PlayerID);
                hashCode = hashCode * -1521134295 + PlayerType.GetHashCode();

                return hashCode;
            }
        }

        #endregion

        #region DEBUG

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return $"PlayerName: {PlayerName}, PlayerID: {PlayerID}, CharacterData: {CharacterData}, PlayerType: {PlayerType}, PlayerState: {PlayerState}";
        }

        #endregion
    }
}
