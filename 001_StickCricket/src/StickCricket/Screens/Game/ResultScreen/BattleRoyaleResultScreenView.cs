/*
 * Builds the end-of-game result screen for a battle royale match with up to six players: one name
 * frame per player and six 3D character slots on plinths in the shared character scene. Content
 * loading fetches the uniform collection and player identities, and CreatePhysicals makes one
 * master frame view that PostLoad uses to build every frame presenter and slot. Callers then run
 * InstantiateViews and call SetupUI once per standing. SetupUI fills the frame and slot at that
 * index, and for the local player it also picks the win, runner-up or lost banner and a crowd
 * sound. Leaving the screen hides the character display and removes every character.
 */
using System;
using System.Collections;
using StickCricket.Logic.Core;
using StickCricket.View.Screens.Game.GameLeaderboardScreen.EndOfRoundPlayerFrame;
using StickCricket.View.Sections;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.ResultScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Players;
using StickCricket.View.Screens.Game.RoundEndScreens;
using StickCricket.View.Screens.View;
using StickCricket.View.Utility;
using Tech;
using Tech.Flow;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.Screens.Game.ResultScreen
{
    internal class BattleRoyaleResultScreenView : SectionScreenView<GameScreenModel, GameSection>, IResultScreenView
    {
        /// <summary>
        /// Single frame view shared by every EndOfRoundPlayerFramePresenter. It is created in
        /// CreatePhysicals, and PostLoad passes it to each presenter, so PostLoad needs
        /// CreatePhysicals to have run first.
        /// </summary>
        private EndOfRoundPlayerFrameView _masterPlayerFrameView;
        /// <summary>
        /// Raised only from the continue button's click listener added in PostLoad. The
        /// null-conditional invoke means the click does nothing when there is no subscriber.
        /// </summary>
        public event Action ContinueButtonPressed;

        protected override object PrefabKey => _Assets._Menus._Game.ResultScreen.BattleRoyalEndResultScreenScreen;

        /// <summary>
        /// One presenter per player, sized from the model's NumberOfPlayers in PostLoad. It stays
        /// null until then, so InstantiateViews and SetupUI fail if called earlier.
        /// </summary>
        public EndOfRoundPlayerFramePresenter[] PlayerFrames { get; private set; }
        
        private Roundlostscreenlayout _layout;

        private Button _continueButton;

        private GameObject _namesParentObject;

        /// <summary>
        /// Fixed at six slots. Slot i is tied to layout panel i+1 and to spawn point and plinth i
        /// of the end-round display, so SetupUI's index must stay below 6.
        /// </summary>
        private EndRoundPlayerItemPresenter[] _playerItems;
        /// <summary>
        /// Filled during content loading and passed to every character, so each character can look
        /// up its uniform by ID.
        /// </summary>
        private UniformDataCollectionObject _allUniformData;

        private PlayerIdentityFinder _playerIdentityFinder;
        private readonly View.PlayerCharacter.CharacterScene CharacterScene;

        public BattleRoyaleResultScreenView(GameSection section) : base(section, "Section Screen View")
        {
            // If the section's View is not a GameSectionView, the cast gives null and the next
            // line throws.
            GameSectionView gameSectionView = section.View as GameSectionView;
            CharacterScene = gameSectionView.CharacterScene;
            _playerItems = new EndRoundPlayerItemPresenter[6];
            _playerIdentityFinder = new PlayerIdentityFinder(this);
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
            
            // The base content is loaded first, then the uniform collection is awaited and stored,
            // then the identity finder loads.
            var futureUniformCollectionData = GameGlobals.AssetManager.LoadAsync<UniformDataCollectionObject>(_Assets.PlayerCharacter.UniformDataCollection, this);
            yield return futureUniformCollectionData;
            _allUniformData = futureUniformCollectionData.Value;

            yield return _playerIdentityFinder.LoadAsync();
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            
            _masterPlayerFrameView = new EndOfRoundPlayerFrameView(this);
        }
        
        protected override void PostLoad()
        {
            base.PostLoad();

            int numberOfPlayers = Globals.PlayerData.GetDataModel<GameScreenModel>().NumberOfPlayers;

            PlayerFrames = new EndOfRoundPlayerFramePresenter[numberOfPlayers];

            for (int pos = 0; pos < numberOfPlayers; pos++)
            {
                PlayerFrames[pos] = new EndOfRoundPlayerFramePresenter(_masterPlayerFrameView, pos);
            }

            // Wraps the instantiated prefab root and exposes the continue button, the names panel,
            // the three banners and the six player panels.
            _layout = new Roundlostscreenlayout(Physical.GameObject);

            _continueButton = _layout._continuebuttonButton;
            _continueButton.onClick.AddListener(onContinueButtonPressed);

            _namesParentObject = _layout._namespanelGameobject;

            // Pairs each layout panel with the spawn point one index lower, for example
            // EndRoundPlayerPanel3 with spawn point 2.
            _playerItems[0] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel1, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(0));
            _playerItems[1] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel2, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(1));
            _playerItems[2] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel3, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(2));
            _playerItems[3] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel4, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(3));
            _playerItems[4] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel5, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(4));
            _playerItems[5] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel6, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(5));
            
        }
        
        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            // Showing the end-round display and the common container here, and hiding both on
            // exit, keeps the 3D characters visible only while this screen is shown.
            CharacterScene.TurnOnDisplay(View.PlayerCharacter.CharacterDisplay.EndRound);
            CharacterScene.CommonContainer.SetActive(true);
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            CharacterScene.TurnOffDisplay(View.PlayerCharacter.CharacterDisplay.EndRound);
            CharacterScene.CommonContainer.SetActive(false);
            
            // Deleting every character and clearing HasPlayer means that after re-entry SetPlayer
            // builds fresh characters instead of taking its early return.
            for (int ii = 0; ii < _playerItems.Length; ii++) {
                _playerItems[ii].RemovePlayer();
            }
        }

        /// <summary>
        /// Depends on PlayerFrames, which PostLoad creates. Each frame's views are parented under
        /// the names panel.
        /// </summary>
        public void InstantiateViews()
        {
            foreach(EndOfRoundPlayerFramePresenter frame in PlayerFrames)
            {
                frame.InstantiateViews();
                frame.SetParent(_namesParentObject);
            }
        }
        
        private void onContinueButtonPressed()
        {
            ContinueButtonPressed?.Invoke();
        }

        /// <summary>
        /// The colour comes from the identity at the same index as the frame, not from data, so
        /// index must follow the identity order. The loop sets up the same frame with the same
        /// colour on every pass. If AllPlayers is empty, the frame is never set up and the slot
        /// gets white.
        /// </summary>
        public void SetupUI(int index, PlayerStandingsData data)
        {
            var model = Globals.PlayerData.GetDataModel<GameScreenModel>();
            
            Color presenterIdentityColour = Color.white;
            for (int i = 0; i < model.GameScorerModel.AllPlayers.Length; i++)
            {
                presenterIdentityColour = Globals.PlayerData.GetDataModel<GameScreenModel>().AllPlayerIdentitiesData.AllPlayerIdentities[index].uiDisplayColour;
                PlayerFrames[index].Setup(data, presenterIdentityColour);
            }

            SetPlayer(data, index, presenterIdentityColour);
            
            // Banners and sound change only for the local player's own standing; other standings
            // update just their frame and slot.
            if (model.Player == data.Player)
            {
                //Logic for activating correct win screen goes here
                switch (data.Position)
                {
                    case 1:
                        _layout.GameWinnerUpObj.SetActive(true);
                        _layout.GameRunnerUpObj.SetActive(false);
                        _layout.RoundLostObj.SetActive(false);
                        break;
                    
                    case 2:
                        _layout.GameWinnerUpObj.SetActive(false);
                        _layout.GameRunnerUpObj.SetActive(true);
                        _layout.RoundLostObj.SetActive(false);
                        break;

                    // Any other position, for example 3 to 6, shows only the round-lost banner.
                    default:
                        _layout.GameWinnerUpObj.SetActive(false);
                        _layout.GameRunnerUpObj.SetActive(false);
                        _layout.RoundLostObj.SetActive(true);
                        break;
                }
                
                // The two checks cover every position: for example, position 4 plays boos and
                // position 2 plays large cheering.
                if (data.Position > 2)
                {
                    GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.crowd_boo, SectionScope);
                }
                else if (data.Position <= 2)
                {
                    GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.cheering_large, SectionScope);
                }
            }
        }

        /// <summary>
        /// Builds a slot view from a layout panel and binds it to its spawn point; Setup also
        /// clears any character already there. The view is then wrapped in a presenter.
        /// </summary>
        private EndRoundPlayerItemPresenter getNewPlayerItemPresenter(GameObject prefab, Transform spawnPoint)
        {
            var itemView = new EndRoundPlayerItemView(this, prefab);
            itemView.Setup(spawnPoint);
            var itemPresenter = new EndRoundPlayerItemPresenter(itemView);
            return itemPresenter;
        }
                
        public void SetPlayer(PlayerStandingsData player, int playerIndex, Color playerColour)
        {
            // Returns early if the slot already shows this same player, so repeated SetupUI calls
            // do not rebuild the character.
            if (_playerItems[playerIndex].HasPlayer == true && _playerItems[playerIndex].PlayerData == player.Player)
            {
                return;
            }

            var plinth = CharacterScene.EndRoundCharacterDisplay.GetPlinthForPlayerIndex(playerIndex);
            // The aura is taken from the plinth's first child. GetChild throws if the plinth has
            // no children.
            MeshRenderer auraRenderer = plinth.transform.GetChild(0).GetComponent<MeshRenderer>();
            
            // An eliminated player leaves the slot empty with a black plinth and aura. Other
            // players get their character, with their identity colour on both the plinth and the
            // aura.
            if (player.IsEliminated == true)
            {
                _playerItems[playerIndex].RemovePlayer();

                // _Color and _TintColor are the shader property names on the plinth and aura
                // materials.
                plinth.material.SetColor("_Color", Color.black);
                auraRenderer.material.SetColor("_TintColor", Color.black);
            }
            else
            {
                _playerItems[playerIndex].SetPlayer(player.Player, _allUniformData, playerColour);

                plinth.material.SetColor("_Color", playerColour);
                auraRenderer.material.SetColor("_TintColor", playerColour);
            }
        }
    }
}
