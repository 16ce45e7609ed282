/*
 * Holds the local player's profile: a generated ID, name, avatar bytes, country code, character
 * customisation, card deck, last seen bot ID and a goodwill-bag flag, all persisted through a
 * versioned serialiser. Serialise and Deserialise must write and read the same fields in the same
 * order, and newer fields are read only when the stored data's version is high enough. The avatar
 * is kept in its own file rather than in the serialised stream. The profile setters raise events
 * whose handlers, attached in the constructor, save all player data through Globals.PlayerData.
 */
using System;
using System.IO;
using UnityEngine;
using PriveZa.Data;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Core;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.Logic.Utility.Analytics;

namespace StickCricket.Logic.Data
{
	public class PlayerDataModel : BaseDataModel
	{
		public event Action PlayerProfileUpdated;
		public event Action PlayerCharacterUpdated;

		/// <summary>
		/// Serialise gates fields on this value, while Deserialise gates on DeserialisedVersion,
		/// the version the stored data was written with.
		/// </summary>
		public override int Version { get { return 4; } }

		public string PlayerID { get; set; }
		public string PlayerName { get; private set; }
		public byte[] PlayerAvatar { get; private set; }
		public string PlayerCountryCode { get; private set; }

		public const string DefaultFlagCode = "IN";

		public bool HasSocialLoggedIn { get; set; }

		public CustomisationData CharacterData { get; private set; }

		public PlayerCardDeck CardDeck { get; private set; }

		// V3
		public int LastSeenBotID { get; set; }

		//V4
		public bool GoodwillBagAwarded;

		/// <summary>
		/// The avatar file sits beside the other app data under Unity's persistent data path.
		/// </summary>
		private string avatarFilePath { get { return Application.persistentDataPath + "/" + "PlayerAvatar.bytes"; } }

		public PlayerDataModel()
		{
			// Each newly constructed model gets a fresh random ID.
			PlayerID = System.Guid.NewGuid().ToString ();
			PlayerName = "New Player";

			LastSeenBotID = -1;

			// Both events get a save handler here, so raising either one persists all player data;
			// setters only need to raise the event.
			PlayerProfileUpdated += () => Globals.PlayerData.Save();
			PlayerCharacterUpdated += () => Globals.PlayerData.Save();

			// Create a copy of this texture that we can assign and work on
			var playerAvatar = Resources.Load<Texture2D>("Players/ProfilePic_default");
			// The default picture is encoded to PNG bytes so it has the same byte-array form as a
			// stored or assigned avatar.
			PlayerAvatar = playerAvatar.EncodeToPNG();

			PlayerCountryCode = DefaultFlagCode;
			CharacterData = new CustomisationData(CharacterType.Male, CustomisationDataHelper.GetRandomStartingUniformID());
			CardDeck = PlayerCardDeck.CreateDefaultPlayerDeck ();

			// New models start as awarded; Deserialise sets this to false for data written before
			// version 4.
			GoodwillBagAwarded = true;
		}

		public override void Serialise(ISerialiser serialiser)
		{
			base.Serialise(serialiser);

			// Every value is written with an empty key, so only the write order ties it to the
			// matching read in Deserialise.
			serialiser.WriteString(PlayerName, string.Empty);

			// Save bytes seperatly
			if (PlayerAvatar != null)
			{
				// When the avatar is null no file is written, and any earlier file stays on disk.
				File.WriteAllBytes(avatarFilePath, PlayerAvatar);
			}

			serialiser.WriteString(PlayerCountryCode, string.Empty);
			serialiser.WriteBool(HasSocialLoggedIn, string.Empty);
			serialiser.WriteString(CharacterData.Character.ToString(), string.Empty);
			serialiser.WriteInt(CharacterData.UniformID, string.Empty);
			// V2
			if (Version >= 2)
			{
				// Its possible that the two arrays are different sizes
				// In this case we need to store both seperatly
				serialiser.WriteInt(CharacterData.SkinColourIndicies.Length, string.Empty);
				// Each array is written as its length followed by its elements, e.g. skin [2,5]
				// and hair [1] become 2, 2, 5, 1, 1.
				for (int i = 0; i < CharacterData.SkinColourIndicies.Length; i++)
				{
					serialiser.WriteInt(CharacterData.SkinColourIndicies[i], string.Empty);
				}

				serialiser.WriteInt(CharacterData.HairColourIndicies.Length, string.Empty);
				for (int i = 0; i < CharacterData.HairColourIndicies.Length; i++)
				{
					serialiser.WriteInt(CharacterData.HairColourIndicies[i], string.Empty);
				}
			}

			// This is written for every version but read only from version 3 on; because Version
			// is 4 it is always present in new saves.
			serialiser.WriteInt(LastSeenBotID, string.Empty);

			if (Version >= 4)
			{
				serialiser.WriteBool(GoodwillBagAwarded, string.Empty);
			}
		}

		public override void Deserialise(IDeserialiser deserialiser)
		{
			base.Deserialise(deserialiser);

			PlayerName = deserialiser.ReadString(string.Empty);

			// Load Bytes from file
			if (File.Exists(avatarFilePath))
			{
				// With no avatar file the constructor's default avatar is kept.
				PlayerAvatar = File.ReadAllBytes(avatarFilePath);
			}

			PlayerCountryCode = deserialiser.ReadString(string.Empty);
			HasSocialLoggedIn = deserialiser.ReadBool(string.Empty);
			// Enum.Parse throws if the stored name is not a CharacterType member.
			var charactorType = (CharacterType)Enum.Parse(typeof(CharacterType), deserialiser.ReadString(string.Empty));

			var uniformID = deserialiser.ReadInt(string.Empty);

			// V2
			if (DeserialisedVersion >= 2)
			{
				int skinCount = deserialiser.ReadInt(string.Empty);
				var skinIndicies = new int[skinCount];
				for (int i = 0; i < skinCount; i++)
				{
					skinIndicies[i] = deserialiser.ReadInt(string.Empty);
				}

				int hairCount = deserialiser.ReadInt(string.Empty);
				var hairIndicies = new int[hairCount];
				for (int i = 0; i < hairCount; i++)
				{
					hairIndicies[i] = deserialiser.ReadInt(string.Empty);
				}

				// Version 2 and later restore the saved skin and hair arrays; earlier data falls
				// back to the two-argument constructor.
				CharacterData = new CustomisationData(charactorType, uniformID, skinIndicies, hairIndicies);
			}
			else
			{
				CharacterData = new CustomisationData(charactorType, uniformID);
			}

			// V3
			if (DeserialisedVersion >= 3)
			{
				// Data from before version 3 keeps the constructor's -1.
				LastSeenBotID = deserialiser.ReadInt(string.Empty);
			}

			//V4
			if (DeserialisedVersion >= 4)
			{
				GoodwillBagAwarded = deserialiser.ReadBool(string.Empty);
			}
			else
			{
				// Players whose data predates version 4 are marked as not yet awarded, unlike
				// brand-new models.
				GoodwillBagAwarded = false;
			}
		}

		public void SetPlayerName(string name)
		{
			// Nothing is allowed to be null or empty. Removing all spaces just in case anything wierd happens.
			var trimmedName = name.Replace(" ", string.Empty);
			// Spaces are removed only for this check: "   " is rejected without an event, while "A
			// B" is stored as given, spaces included.
			if (string.IsNullOrEmpty(trimmedName))
			{
				return;
			}

			PlayerName = name;

			// Analytics is logged before the event, and so before the save.
			AnalyticsUtility.LogPlayerNameChanged(name);

			if(PlayerProfileUpdated != null)
			{
				PlayerProfileUpdated();
			}
		}

		public void UpdateCharacterData()
		{
			if(PlayerCharacterUpdated != null)
			{
				PlayerCharacterUpdated();
			}

			// Callers change CharacterData in place and then call this; the event's save runs
			// before the analytics call.
			AnalyticsUtility.LogCharacterCustomised((ushort)CharacterData.Character, CharacterData.GetCurrentCharacterHair(), CharacterData.GetCurrentCharacterSkin());
		}

		public void UpdateDeck(InventoryCardData[] bowlerCards, InventoryCardData batCard)
		{
			// The deck is replaced without raising an event, so nothing is saved here.
			CardDeck = new PlayerCardDeck(bowlerCards, batCard);
		}

		public PlayerData GetPlayerData()
		{
			var trophies = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
			// Trophies are read from the consumables manager when this is called; the player type,
			// -1 and InGame state are fixed for the local player.
			return new PlayerData(PlayerName, PlayerID, PlayerAvatar, PlayerCountryCode, trophies, CharacterData, CardDeck, PlayerType.Human, -1, PlayerState.InGame);
		}

		public void SetAvatar(byte[] texture)
		{
			// Bytes are stored as given; a null avatar makes Serialise skip writing the avatar
			// file.
			PlayerAvatar = texture;

			if(PlayerProfileUpdated != null)
			{
				PlayerProfileUpdated();
			}
		}

		public void SetDefualtAvatar()
		{
			var defaultTexture = Resources.Load <Texture2D>("Players/ProfilePic_default");
			PlayerAvatar = defaultTexture.EncodeToPNG ();

			if(PlayerProfileUpdated != null)
			{
				PlayerProfileUpdated();
			}
		}

		public void SetPlayerCountry(string countryCode)
		{
			PlayerCountryCode = countryCode;

			if(PlayerProfileUpdated != null)
			{
				PlayerProfileUpdated();
			}
		}
	}
}
