/*
 * Shows the local player's batter on the main menu. The constructor creates a PlayerCharacter from
 * the player data stored in the global model, placed at the layout's spawn point and without a
 * helmet. LoadCharacterDisplay loads this display and the uniform collection, then arranges for
 * the character to be built with the player's uniform once it reports loaded.
 * UpdateCharacterAppearance replaces the character with one built from new player data, loads it
 * in a coroutine and builds it from the same uniform collection, so LoadCharacterDisplay must have
 * run first.
 */
using System.Collections;

using StickCricket.View.Core;

using Tech.Flow;
using Tech.General;
using Tech.Unity;

using UnityEngine;

namespace StickCricket.View.PlayerCharacter
{
   public class MainMenuCharacterDisplay : Physical
   {
      /// <summary>
      /// Loaded once in LoadCharacterDisplay and reused by every later appearance update.
      /// </summary>
      private UniformDataCollectionObject _uniformCollectionObj;
      private Logic.Game.Data.PlayerData _currentPlayerData;

      private PlayerCharacter _playerCharacter;

      private readonly MainMenuCharacterDisplayLayout Layout;

      protected override object PrefabKey => null;

      public MainMenuCharacterDisplay(Scope scope, GameObject gameObject)
         : base(scope, gameObject, GameGlobals.AssetManager, false, "SingleCharacterDisplay")
      {
         Layout = new MainMenuCharacterDisplayLayout(GameObject);

         _currentPlayerData = Logic.Core.Globals.PlayerData.GetDataModel<Logic.Data.PlayerDataModel>().GetPlayerData();
         _playerCharacter = new PlayerCharacter(Scope, _currentPlayerData,CharacterDisplay.MainMenu, Layout.CharacterSpawnPoint, false);
      }

      public IEnumerator LoadCharacterDisplay()
      {
         yield return LoadAsync();

         Future<UniformDataCollectionObject> futureUniformCollectionData = GameGlobals.AssetManager.LoadAsync<UniformDataCollectionObject>(Generated._Assets.PlayerCharacter.UniformDataCollection, Scope);
         yield return futureUniformCollectionData;
         _uniformCollectionObj = futureUniformCollectionData.Value;

         // The uniform is looked up when Loaded fires rather than now, using whatever
         // _currentPlayerData holds at that time.
         _playerCharacter.Loaded += () =>
         {
            Logic.PlayerCharacter.UniformPresentationData uniformData = _uniformCollectionObj.GetUniformForID(_currentPlayerData.CharacterData.UniformID);
            _playerCharacter.CreateCharacter(uniformData);
         };
      }

      /// <summary>
      /// Uses _uniformCollectionObj, which is null until LoadCharacterDisplay has loaded it.
      /// </summary>
      public void UpdateCharacterAppearance(Logic.Game.Data.PlayerData playerData)
      {
         _currentPlayerData = playerData;

         if (_playerCharacter != null)
         {
            // The old character is deleted first, and its deletion handler removes its batter if
            // that batter was instantiated.
            _playerCharacter.Delete();
         }

         _playerCharacter = new PlayerCharacter(Scope, _currentPlayerData, CharacterDisplay.MainMenu, Layout.CharacterSpawnPoint, false);
         // The character is built from the coroutine's Deleted callback, with the uniform taken
         // from the player data current when the callback runs.
         NewCoroutine(_playerCharacter.LoadAsync).Deleted += (t) =>
         {
            Logic.PlayerCharacter.UniformPresentationData uniformData = _uniformCollectionObj.GetUniformForID(_currentPlayerData.CharacterData.UniformID);
            _playerCharacter.CreateCharacter(uniformData);
         };
      }
   }
}
