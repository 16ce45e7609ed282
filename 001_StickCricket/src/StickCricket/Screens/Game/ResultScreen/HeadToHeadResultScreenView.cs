/*
 * Builds the end-of-game result screen for a two-player head-to-head match: one name frame per
 * player and two 3D character slots on plinths in the shared character scene. Content loading
 * fetches uniforms and identities, CreatePhysicals makes the master frame view, PostLoad builds
 * the frames and slots, and callers then run InstantiateViews and call SetupUI per standing.
 * Eliminated players keep their character on a black plinth. Only positions 1 and 2 change the
 * banners, and only a win plays a sound.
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
    internal class HeadToHeadResultScreenView : SectionScreenView<GameScreenModel, GameSection>, IResultScreenView
    {
        /// <summary>
        /// Single frame view shared by every frame presenter. It is created in CreatePhysicals
        /// before PostLoad passes it to them.
        /// </summary>
        private EndOfRoundPlayerFrameView _masterPlayerFrameView;
        public event Action ContinueButtonPressed;

        protected override object PrefabKey => _Assets._Menus._Game.ResultScreen.HeadToHeadEndResultScreenScreen;

        /// <summary>
        /// Sized from the model's NumberOfPlayers in PostLoad, not fixed at two like the character
        /// slots, and null before then.
        /// </summary>
        public EndOfRoundPlayerFramePresenter[] PlayerFrames { get; private set; }
        
        private Roundlostscreenlayout _layout;

        private Button _continueButton;

        private GameObject _namesParentObject;

        /// <summary>
        /// Two character slots, so SetupUI's index must be 0 or 1.
        /// </summary>
        private EndRoundPlayerItemPresenter[] _playerItems;
        /// <summary>
        /// Loaded during content loading; SetPlayer passes it on so each character can find its
        /// uniform by ID.
        /// </summary>
        private UniformDataCollectionObject _allUniformData;

        private PlayerIdentityFinder _playerIdentityFinder;
        private readonly View.PlayerCharacter.CharacterScene CharacterScene;

        public HeadToHeadResultScreenView(GameSection section) : base(section, "Section Screen View")
        {
            // If the section's View is not a GameSectionView, the cast gives null and the next
            // line throws.
            GameSectionView gameSectionView = section.View as GameSectionView;
            CharacterScene = gameSectionView.CharacterScene;
            _playerItems = new EndRoundPlayerItemPresenter[2];
            _playerIdentityFinder = new PlayerIdentityFinder(this);
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();
            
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

            _layout = new Roundlostscreenlayout(Physical.GameObject);

            _continueButton = _layout._continuebuttonButton;
            _continueButton.onClick.AddListener(onContinueButtonPressed);

            _namesParentObject = _layout._namespanelGameobject;
            
            // Slot 0 uses panel 1 and spawn point 0; slot 1 uses panel 2 and spawn point 1.
            _playerItems[0] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel1, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(0));
            _playerItems[1] = getNewPlayerItemPresenter(_layout.EndRoundPlayerPanel2, CharacterScene.EndRoundCharacterDisplay.GetSpawnPointForPlayerIndex(1));
        }
        
        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            // Turned on when entering and off on exit, so the characters show only while this
            // screen is shown.
            CharacterScene.TurnOnDisplay(View.PlayerCharacter.CharacterDisplay.EndRound);
            CharacterScene.CommonContainer.SetActive(true);
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            CharacterScene.TurnOffDisplay(View.PlayerCharacter.CharacterDisplay.EndRound);
            CharacterScene.CommonContainer.SetActive(false);
            
            // Clearing both slots deletes their characters and resets HasPlayer, so the next
            // SetPlayer rebuilds them.
            for (int ii = 0; ii < _playerItems.Length; ii++) {
                _playerItems[ii].RemovePlayer();
            }
        }

        /// <summary>
        /// Uses PlayerFrames, so it needs PostLoad to have run first.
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
        /// The colour is read from the identity at the same index as the frame. The loop repeats
        /// the same setup once per entry in AllPlayers. If AllPlayers is empty, the frame is never
        /// set up and white is passed on.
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
            
            // Banners and sound are handled only for the local player's own standing.
            if (model.Player == data.Player)
            {
                //Logic for activating correct win screen goes here
                switch (data.Position)
                {
                    // Position 1 shows the winner banner and position 2 the runner-up banner. Any
                    // other position matches no case and leaves all three banners as they were.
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
                }
                
                // Only a win plays large cheering; position 2 plays no sound.
                if (data.Position == 1)
                {
                    GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.cheering_large, SectionScope);
                }
            }
        }

        private EndRoundPlayerItemPresenter getNewPlayerItemPresenter(GameObject prefab, Transform spawnPoint)
        {
            var itemView = new EndRoundPlayerItemView(this, prefab);
            itemView.Setup(spawnPoint);
            var itemPresenter = new EndRoundPlayerItemPresenter(itemView);
            return itemPresenter;
        }
                
        public void SetPlayer(PlayerStandingsData player, int playerIndex, Color playerColour)
        {
            // Returns early if the slot already shows this same player, so the character is not
            // rebuilt.
            if (_playerItems[playerIndex].HasPlayer == true && _playerItems[playerIndex].PlayerData == player.Player)
            {
                return;
            }

            var plinth = CharacterScene.EndRoundCharacterDisplay.GetPlinthForPlayerIndex(playerIndex);
            // The aura renderer is taken from the plinth's first child.
            MeshRenderer auraRenderer = plinth.transform.GetChild(0).GetComponent<MeshRenderer>();
            
            // Both branches place the player's character. Elimination only changes the plinth and
            // aura from the identity colour to black.
            if (player.IsEliminated == true)
            {
                _playerItems[playerIndex].SetPlayer(player.Player, _allUniformData, playerColour);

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
