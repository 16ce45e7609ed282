/*
 * Shows one player character at a spawn point taken from the layout, and rebuilds it when its
 * customisation changes. The constructor creates a PlayerCharacter from the saved player data.
 * LoadCharacterDisplay then loads the uniform collection. Each character's Loaded handler looks up
 * its uniform in that collection before building the model. UpdateCharacterAppearance replaces the
 * current character and its loading coroutine, so LoadCharacterDisplay has to finish first: the
 * handler that UpdateCharacterAppearance attaches reads _uniformCollectionObj.
 */
using System.Collections;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.PlayerCharacter;
using StickCricket.View.Core;
using Tech.Flow;
using Tech.General;
using Tech.Unity;
using UnityEngine;

namespace StickCricket.View.PlayerCharacter
{
    public class SingleCharacterDisplay : Physical
    {
        private UniformDataCollectionObject _uniformCollectionObj;
        private PlayerData _currentPlayerData;
        private PlayerCharacter _playerCharacter;
        private readonly SingleCharacterDisplayLayout Layout;

        /// <summary>
        /// Coroutine running the current character's LoadAsync, kept so the next appearance update
        /// can delete it before starting another.
        /// </summary>
        private Tech.Flow.Coroutine characterLoader;

        public SingleCharacterDisplay(Scope scope, GameObject gameObject)
            : base(scope, gameObject, GameGlobals.AssetManager, false, "SingleCharacterDisplay")
        {
            Layout = new SingleCharacterDisplayLayout(GameObject);
            _currentPlayerData = Globals.PlayerData.GetDataModel<PlayerDataModel>().GetPlayerData();
            // The final false is the same argument that UpdateCharacterAppearance fills from
            // useHelmet.
            _playerCharacter = new PlayerCharacter(Scope, _currentPlayerData, CharacterDisplay.SingleCharacter,
                Layout.CharacterSpawnPoint, false);
        }

        protected override object PrefabKey => null;

        public IEnumerator LoadCharacterDisplay()
        {
            // The base load finishes before the uniform asset is requested, and the uniform load
            // is tied to Scope.
            yield return base.LoadAsync();

            var futureUniformCollectionData = GameGlobals.AssetManager.LoadAsync<UniformDataCollectionObject>(
                _Assets.PlayerCharacter.UniformDataCollection, Scope);
            yield return futureUniformCollectionData;
            _uniformCollectionObj = futureUniformCollectionData.Value;

            // Building waits for the character's Loaded event, and the uniform is picked by the
            // UniformID in the saved player data.
            _playerCharacter.Loaded += () =>
            {
                var uniform = _uniformCollectionObj.GetUniformForID(_currentPlayerData.CharacterData.UniformID);
                _playerCharacter.CreateCharacter(uniform);
            };
        }

        public void UpdateCharacterAppearance(CustomisationData characterData, CustomisationScreenElements nextElement,
                                              bool useHelmet)
        {
            if (_playerCharacter != null)
                _playerCharacter.Delete();

            if (characterLoader != null)
                characterLoader.Delete();

            _playerCharacter = new PlayerCharacter(Scope, characterData, CharacterDisplay.SingleCharacter,
                                                   Layout.CharacterSpawnPoint, useHelmet);
            // The replacement loads through a new coroutine and is built only when its Loaded
            // event fires.
            characterLoader = NewCoroutine(_playerCharacter.LoadAsync);

            _playerCharacter.Loaded += () =>
            {
                // Reads _uniformCollectionObj, which stays null until LoadCharacterDisplay has
                // loaded it. The uniform comes from the new characterData, not the saved player
                // data.
                var uniform = _uniformCollectionObj.GetUniformForID(characterData.UniformID);
                _playerCharacter.CreateCharacter(uniform);
                _playerCharacter.Character.SetParent(Layout.CharacterSpawnPoint, false);
            };
        }

        private IEnumerator MovePlayerToNewLocation(Vector3 oldPos, Vector3 newPos)
        {
            var timer = 0f;
            while (timer < 0.25f)
            {
                timer += Time.deltaTime;
                Log.Info(timer);
                _playerCharacter.Character.Transform.position = Vector3.Lerp(oldPos, newPos, timer / 0.25f);
                yield return null;
            }

            _playerCharacter.Character.Transform.position = newPos;
        }
    }
}
