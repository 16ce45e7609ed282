/*
 * Holds one end-round 3D character slot built from a given prefab. It remembers a spawn point,
 * creates a player character there, and deletes that character when the slot is reset.
 */
using System.Collections;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.View.Core;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Utility;
using Tech.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Tech;
using Tech.Flow;

namespace StickCricket.View.Screens.Game.RoundEndScreens
{
	public class EndRoundPlayerItemView : StickCricketPhysical
	{
		private readonly GameObject Prefab;
		private Transform _playerSpawnPoint;
		private PlayerCharacter.PlayerCharacter _playerCharacter;

		public EndRoundPlayerItemView(Scope scope, GameObject prefab) : base(scope)
		{
			Prefab = prefab;
		}

		protected override object PrefabKey => Prefab;
		
		public override IEnumerator LoadAsync()
		{
			return base.LoadAsync();
		}

		/// <summary>
		/// Must run before SetupPlayer, which places the character at this spawn point; it also
		/// clears any existing character.
		/// </summary>
		public void Setup(Transform playerSpawnPoint)
		{
			_playerSpawnPoint = playerSpawnPoint;
			Reset();
		}

		/// <summary>
		/// Does nothing when the slot is empty; otherwise it deletes the character and drops the
		/// reference.
		/// </summary>
		public void Reset()
		{
			if(_playerCharacter != null)
			{
				_playerCharacter.Delete();
				_playerCharacter = null;
			}
		}

		/// <summary>
		/// The character object exists at once, but it is only built in a coroutine after its async
		/// load finishes, using the uniform whose ID matches the player's character data.
		/// </summary>
		public void SetupPlayer(PlayerData data, UniformDataCollectionObject allUniformData, Color playerIdentityColour)
		{
			_playerCharacter = new PlayerCharacter.PlayerCharacter(Scope, data, CharacterDisplay.EndRound, _playerSpawnPoint, false);
			NewCoroutine(() => createCharacterAsync(data,allUniformData));
		}

		private IEnumerator createCharacterAsync(PlayerData data,UniformDataCollectionObject allUniformData)
		{
			yield return _playerCharacter.LoadAsync();
			UniformPresentationData uniformData = allUniformData.GetUniformForID(data.CharacterData.UniformID);
			_playerCharacter.CreateCharacter(uniformData);
		}
	}
}
