/*
 * Shows the head-to-head rewards screen: both players' cards, their characters on coloured
 * plinths, the result, trophy counts, and a prize pot that drains while the winner's coins count
 * up. The constructor takes the character scene and creates one child view per side. Content
 * loading fetches uniform data and flags. PostLoad hands each child view its panel, and the Setup
 * methods then fill in data before DoAnimation runs the player, opponent and pot animations
 * together. The lobby character display is switched on while the screen is entered and off again
 * on exit.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.PlayerCharacter;
using PriveZa.Screens.Presenter;
using StickCricket.Logic.Game.Data;
using System.Collections;
using StickCricket.Logic.Screens.FrontEnd.LevelSelect;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.RoundLostScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Screens.FrontEnd;
using StickCricket.View.Screens.Game.GameRewardsScreen;
using StickCricket.View.Screens.View;
using StickCricket.View.Sections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Screens.FrontEnd.Gacha;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.View.Screens.Inventory;

namespace StickCricket.Screens.Game.RoundLost
{
    class HeadToHeadGameRewardsScreenView : SectionScreenView<GameScreenModel, GameSection>, IGameRewardsScreenView
    {
        RewardsScreenLayout _layout;

        Button _continueButton;
        
        private RewardsScreenPlayerView _playerView;
        private RewardsScreenPlayerView _opponentView;

        protected override object PrefabKey => _Assets._Menus._Game.GameRewardsScreen.HeadToHeadGameRewardsScreen;

        public event Action OnContinueButtonPressed;
        private UniformDataCollectionObject _allUniformData;

        public event Action<bool> RewardsScreenActive;
        CountryFlagFinder _countryFlagFinder;
        /// <summary>
        /// Shared scene holding the lobby display, spawn points and plinths. If the section's view
        /// is not a GameSectionView, the `as` cast yields null and the constructor throws when
        /// reading CharacterScene.
        /// </summary>
        readonly CharacterScene CharacterScene;


        public HeadToHeadGameRewardsScreenView(GameSection section) : base(section)
        {
            GameSectionView view = section.View as GameSectionView;

            CharacterScene = view.CharacterScene;
            
            // Index 0 of the character display belongs to _playerView and index 1 to _opponentView
            // throughout SetupPlayerUI.
            _playerView = AddDependant(new RewardsScreenPlayerView(this));
            _opponentView = AddDependant(new RewardsScreenPlayerView(this));

            _countryFlagFinder = new CountryFlagFinder(this);
        }

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();

            // Each child view's coin template is created alongside this screen's own physical,
            // before content loads.
            _playerView.CreatePhysical();
            _opponentView.CreatePhysical();
        }

        protected override IEnumerator LoadAllContent()
        {
            yield return base.LoadAllContent();

            // The uniform data must be loaded before SetupPlayerUI passes it to both character
            // setups, and the flag finder before flags are looked up.
            var futureUniformCollectionData = GameGlobals.AssetManager.LoadAsync<UniformDataCollectionObject>
                (_Assets.PlayerCharacter.UniformDataCollection, this);
            yield return futureUniformCollectionData;
            _allUniformData = futureUniformCollectionData.Value;

            yield return _countryFlagFinder.LoadAsync();
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            _layout = Physical.GameObject.GetComponent<RewardsScreenLayout>();
            _continueButton = _layout.ContinueButton;
            _continueButton.onClick.AddListener(onContinueDelegate);
            
            // Each child view takes its own panel from the layout. PostLoad must run before any
            // Setup call, since those write through the child layouts.
            _playerView.PostLoad(_layout.PlayerPanel.gameObject);
            _opponentView.PostLoad(_layout.OpponenetPanel.gameObject);
            
            var levelData = Globals.PlayerData.GetDataModel<LevelSelectScreenModel>();
            var lobbyModel = Globals.PlayerData.GetDataModel<LobbyScreenModel>();
            // The background sprite is picked by the current stadium's ID. When no sprite array is
            // set, the background is left unchanged.
            if (levelData.LevelBackgroundSprites != null)
            {
                CharacterScene.LobbyCharacterDisplay.SetBackgroundGraphic(levelData.LevelBackgroundSprites[lobbyModel.GameSettings.StadiumData.ID]);
            }
        }

        void onContinueDelegate()
        {
            // Disabling the button first stops repeated presses from raising
            // OnContinueButtonPressed more than once.
            _continueButton.interactable = false;
            GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.button, SectionScope);
            OnContinueButtonPressed?.Invoke();
        }

        #region EnterExit
        
        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            
            // Entering shows the lobby display and the shared container used by the characters;
            // ExitedScreen turns the same two off.
            CharacterScene.TurnOnDisplay(CharacterDisplay.Lobby);
            CharacterScene.CommonContainer.SetActive(true);
        }


        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            
            CharacterScene.TurnOffDisplay(CharacterDisplay.Lobby);
            CharacterScene.CommonContainer.SetActive(false);
        }
        
        #endregion //EnterExit

        #region IScreen Interface
        
        public override void SetActive(bool active)
        {
            base.SetActive(active);
            // Listeners hear of every activation change after the base class has applied it.
            RewardsScreenActive?.Invoke(active);
        }
        #endregion //IScreen Interface

        #region IGameRewardsScreenView Interface
        
        public void SetupPlayerUI(PlayerData playerData, PlayerData opponentData, int startingTrophies)
        {
            // The local player's starting trophies come from the caller, while the opponent's come
            // from their PlayerStarsCount.
            _playerView.SetupPlayerUI(playerData, startingTrophies, _countryFlagFinder.GetFlagForCountryCode(playerData.PlayerCountryCode), true);
            _playerView.SetupPlayer(CharacterScene.LobbyCharacterDisplay.GetSpawnPointForPlayerIndex(0), playerData, _allUniformData);
            MeshRenderer playerPlinth = CharacterScene.LobbyCharacterDisplay.GetPlinthForPlayerIndex(0);
            // The plinth's first child carries the ring renderer. The plinth takes the identity
            // colour on _Color and the ring takes it on _TintColor.
            MeshRenderer playerPlinthRing = playerPlinth.transform.GetChild(0).GetComponent<MeshRenderer>();
            var playerColor = Globals.PlayerData.GetDataModel<GameScreenModel>().AllPlayerIdentitiesData.AllPlayerIdentities[0].uiDisplayColour;
            playerPlinth.material.SetColor("_Color", playerColor);
            playerPlinthRing.material.SetColor("_TintColor", playerColor);
            
            _opponentView.SetupPlayerUI(opponentData, opponentData.PlayerStarsCount, _countryFlagFinder.GetFlagForCountryCode(opponentData.PlayerCountryCode), false);
            _opponentView.SetupPlayer(CharacterScene.LobbyCharacterDisplay.GetSpawnPointForPlayerIndex(1), opponentData, _allUniformData);
            MeshRenderer opponentPlinth = CharacterScene.LobbyCharacterDisplay.GetPlinthForPlayerIndex(1);
            MeshRenderer opponentPlinthRing = opponentPlinth.transform.GetChild(0).GetComponent<MeshRenderer>();
            var opponentColor = Globals.PlayerData.GetDataModel<GameScreenModel>().AllPlayerIdentitiesData.AllPlayerIdentities[1].uiDisplayColour;
            opponentPlinth.material.SetColor("_Color", opponentColor);
            opponentPlinthRing.material.SetColor("_TintColor", opponentColor);
        }

        public void SetupPlayerResultUI(bool playerWin, int playerTrophiesChange, int opponentTrophiesChange)
        {
            _playerView.SetupResultUI(playerWin, playerTrophiesChange, true);
            // Exactly one side is shown as the winner, because the opponent gets the inverse of
            // playerWin.
            _opponentView.SetupResultUI(!playerWin, opponentTrophiesChange, false);
        }

        public void SetupRewardsScreenUI(Sprite stadiumNameImage, int potSize)
        {
            _layout.StadiumGraphic.sprite = stadiumNameImage;
            _layout.PotText.text = potSize.ToString();
        }

        public void DoAnimation(float duration)
        {
            
            _playerView.DoAnimation(duration);
            _opponentView.DoAnimation(duration);
            doRewardsAnimation(duration);
        }

        void doRewardsAnimation(float duration)
        {
            NewCoroutine(() => runRewards(duration));
        }
        
        
        IEnumerator runRewards(float duration)
        {
            // The pot starts at the stadium prize, truncated to an int, and counts down to zero.
            // With a prize of 500 and a duration of 2, it reads 375 at 0.5 seconds.
            int softPot = (int)Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.StadiumData.Prize;
            var timer = NewTimerInSeconds(duration);
            while (timer.ElapsedTimeInSeconds < duration)
            {
                _layout.PotText.text= Mathf.Lerp(softPot, 0, timer.ElapsedTimeInSeconds / duration).ToString("F0");
                yield return null;
            }
           
            // The loop exits before the lerp reaches 1, so the final zero is written explicitly.
            _layout.PotText.text = "0";

        }
        
        /// <summary>
        /// Raises the continue event without the button disabling and click sound that
        /// onContinueDelegate adds.
        /// </summary>
        private void onContinue()
        {
            OnContinueButtonPressed?.Invoke();
        }
        
        
        

        public void SetupUI(int place, string reward, string trophies, int runs)
        {
         
        }

        public void SetGachaSkin(Box box, bool wasWin)
        {
            // The box skin goes on the winner's panel: the player's on a win, the opponent's
            // otherwise.
            if (wasWin)
            {
                _playerView.SetGachaSkin(box);
            }
            else
            {
                _opponentView.SetGachaSkin(box);
            }
        }
        
        #endregion //IGameRewardsScreenView Interface
    }
}
