/*
 * Shows the result of a battle royale match: the finishing place, the soft currency and trophies
 * earned, a bonus from runs, and the coin and trophy rewards for each place at the current
 * stadium. CreatePhysicals makes the template particle views, and PostLoad binds the layout and
 * hooks the continue button. SetupUI must run before Continue is pressed, because it stores the
 * reward amounts that the animation uses. The consumables manager already holds the post-reward
 * totals, so the top counters first show the total minus the reward. Continue then spawns
 * particles and counts the totals up to the stored values over time, and raises
 * OnContinueButtonPressed when it finishes.
 */
using System;
using System.Collections;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.Logic.Screens.FrontEnd.Lobby;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.RoundLostScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.PlayerCharacter;
using StickCricket.View.Screens.Game.GameRewardsScreen;
using StickCricket.View.Screens.View;
using StickCricket.View.Sections;
using PriveZa.Screens.Presenter;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace StickCricket.Screens.Game.RoundLost
{
    class BattleRoyalGameScreenView : SectionScreenView<GameScreenModel, GameSection>, IGameRewardsScreenView
    {
        /// <summary>
        /// Indexed by place minus one, so only places 1 to 6 map to a label.
        /// </summary>
        private string[] _placeStrings = new[] { "1st", "2nd", "3rd", "4th", "5th", "6th" };

        private BattleRoyalGameRewardsScreenLayout _layout;
        private Button _continueButton;
        private TMP_Text _softRewardsText;
        private TMP_Text _trophiesRewardsText;
        private TMP_Text _placeText;
        private GameObject _winPanel;
        private GameObject _losePanel;

        private RewardScreenSoftItemView _masterRewardsItem;
        private RewardScreenStarItemView _masterStarsItem;

        private RewardScreenSoftItemView[] _rewardSoftObjects;
        private RewardScreenStarItemView[] _rewardStarsObjects;

        
        /// <summary>
        /// Written by SetupUI and read when Continue is pressed, so they carry the amounts from
        /// setup into the animation.
        /// </summary>
        private int _trophiesReward;
        private int _softReward;
        /// <summary>
        /// Taken from the section view in the constructor and switched on and off as the screen is
        /// entered and exited.
        /// </summary>
        private readonly CharacterScene CharacterScene;

        public event Action OnContinueButtonPressed;
        /// <summary>
        /// Raised from SetActive with the same flag, after the base class has applied it.
        /// </summary>
        public event Action<bool> RewardsScreenActive;

        
        

        public BattleRoyalGameScreenView(GameSection section) : base(section)
        {
            // The `as` cast yields null when the section's view is not a GameSectionView, and the
            // next line then throws.
            GameSectionView gameSectionView = section.View as GameSectionView;
            CharacterScene = gameSectionView.CharacterScene;
        }
        protected override object PrefabKey
        {
            get { return StickCricket.Generated._Assets._Menus._Game.GameRewardsScreen.BattleRoyalGameRewardsScreen; }
        }
        
        /// <summary>
        /// These two views act as templates, and doRewardsAnimation clones them once per particle.
        /// </summary>
        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();
            _masterRewardsItem = new RewardScreenSoftItemView(this);
            _masterStarsItem = new RewardScreenStarItemView(this);
        }
     
        /// <summary>
        /// The layout can only be built here, after the prefab is loaded; every widget field below
        /// is null until this runs.
        /// </summary>
        protected override void PostLoad()
        {
            base.PostLoad();
            _layout = new BattleRoyalGameRewardsScreenLayout(Physical.GameObject);
            _continueButton = _layout._continuebuttonButton;
            _continueButton.onClick.AddListener(onContinueDelegate);
            _softRewardsText = _layout._softrewardstextTextmeshprougui;
            _trophiesRewardsText = _layout._trophiesrewardstextTextmeshprougui;
            _placeText = _layout._placetextTextmeshprougui;
            _winPanel = _layout._wonpanelGameobject;
            _losePanel = _layout._lostpanelGameobject;
        }

        private void onContinueDelegate()
        {
            // Disabling the button before starting the animation means a second press cannot start
            // another coroutine over the same counters.
            _continueButton.interactable = false;
            doRewardsAnimation(_trophiesReward, _softReward);
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();
            var onBoardingDataModel = Globals.PlayerData.GetDataModel<OnBoardingDataModel>();
                        
            // While the onboarding state, read as an int, is 10 or lower, an onboarding overlay
            // step is shown. GameObject.Find returns null if no object with that exact clone name
            // is active, and the next line would then throw.
            if ((int) onBoardingDataModel.CurrentOnBoardingState <= 10)
            {
                GameObject go = GameObject.Find("OnBoardingGameScreen(Clone)");
                go.transform.Find("OBState_09_GameWonRewards").gameObject.SetActive(true);
            }
            CharacterScene.TurnOnDisplay(CharacterDisplay.SingleCharacter);
            CharacterScene.CommonContainer.SetActive(true);
        }
        
        protected override void ExitedScreen()
        {
            base.ExitedScreen();
            CharacterScene.TurnOffDisplay(CharacterDisplay.SingleCharacter);
            CharacterScene.CommonContainer.SetActive(false);
        }

        public override void SetActive(bool active)
        {
            base.SetActive(active);
            RewardsScreenActive?.Invoke(active);
        }

        public void SetupUI(int place, string reward, string trophies, int runs)
        {
            // Place 1 gives "1st" and place 6 gives "6th"; a place of 0 or above 6 throws
            // IndexOutOfRangeException.
            _placeText.text = _placeStrings[place - 1];
            _softRewardsText.text = reward;
            _trophiesRewardsText.text = trophies;
            // Exactly one panel is shown: the won panel for first place and the lost panel for any
            // other place.
            _winPanel.SetActive(place == 1);
            _losePanel.SetActive(place != 1);
            _layout._bonusrewardstextTextmeshprougui.text = runs.ToString();
            setupLevelInfo();

            // The soft reward that gets animated includes the runs bonus. For example, reward "50"
            // and 12 runs give 62. int.Parse throws FormatException if either string is not a
            // whole number.
            _softReward = int.Parse(reward) + runs;
            _trophiesReward = int.Parse(trophies);
            // Both counters start at their pre-reward values. For example, if the manager holds
            // 500 trophies and the reward is 20, the counter shows 480.
            _layout._consumablestrophiesamounttextTextmeshprougui.text  = (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) - (_trophiesReward)).ToString();
            _layout._consumablessoftamounttextTextmeshprougui.text = (Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency)  - _softReward).ToString();
        }

        private void setupLevelInfo()
        {
            // Reads the reward rows for the current stadium; the list needs at least six entries,
            // since indices 0 to 5 are read directly.
            var gameSettings = Globals.PlayerData.GetDataModel<LobbyScreenModel>().GameSettings;
            var rewards = SpreadSheetDataHelper.GetRewardsData(gameSettings.StadiumData.ID);
            _layout._rewardtext1Textmeshprougui.text = rewards[0].CoinWinPerPlace;
            _layout._startext1Textmeshprougui.text = rewards[0].TrophyWinPerPlace;
            _layout._rewardtext2Textmeshprougui.text = rewards[1].CoinWinPerPlace;
            _layout._startext2Textmeshprougui.text = rewards[1].TrophyWinPerPlace;
            _layout._rewardtext3Textmeshprougui.text = rewards[2].CoinWinPerPlace;
            _layout._startext3Textmeshprougui.text = rewards[2].TrophyWinPerPlace;
            _layout._rewardtext4Textmeshprougui.text = rewards[3].CoinWinPerPlace;
            _layout._startext4Textmeshprougui.text = rewards[3].TrophyWinPerPlace;
            _layout._rewardtext5Textmeshprougui.text = rewards[4].CoinWinPerPlace;
            _layout._startext5Textmeshprougui.text = rewards[4].TrophyWinPerPlace;
            _layout._rewardtext6Textmeshprougui.text = rewards[5].CoinWinPerPlace;
            _layout._startext6Textmeshprougui.text = rewards[5].TrophyWinPerPlace;
        }
        
        /// <summary>
        /// Puts the top counters back to their pre-reward values before the count-up starts, so it
        /// begins from the same numbers SetupUI showed.
        /// </summary>
        private void doRewardsAnimation(int trophiesEarned, int softWon)
        {

            // Each kind has at most 30 particles. The duration is 0.1 s per particle of the larger
            // set, but never under 1 s. For example, 62 soft and 20 trophies give 30 and 20
            // particles and 3.0 s, while 5 soft and 3 trophies give 1.0 s.
            var maxParticlesSoft = Mathf.Min(softWon, 30);
            var maxParticlesStars = Mathf.Min(trophiesEarned, 30);

            var timeToRunAll = Mathf.Max(1.0f, Mathf.Max(maxParticlesSoft, maxParticlesStars) * 0.1f);
            _rewardSoftObjects = new RewardScreenSoftItemView[maxParticlesSoft];
            _rewardStarsObjects = new RewardScreenStarItemView[maxParticlesStars];
            for (int i = 0; i < maxParticlesSoft; i++)
            {
                _rewardSoftObjects[i] = _masterRewardsItem.CloneInstantiate<RewardScreenSoftItemView>();
                _rewardSoftObjects[i]
                    .SetParent(_layout._rewardPartclesParent, true);
            }

            for (int i = 0; i < maxParticlesStars; i++)
            {
                _rewardStarsObjects[i] = _masterStarsItem.CloneInstantiate<RewardScreenStarItemView>();
                _rewardStarsObjects[i]
                    .SetParent(_layout._rewardPartclesParent, true);
            }

            int prevousSoft = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency) - softWon;
            _layout._consumablessoftamounttextTextmeshprougui.text = prevousSoft.ToString();
            int previousTrophies = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies) - trophiesEarned;
            _layout._consumablestrophiesamounttextTextmeshprougui.text = previousTrophies.ToString();
            
            NewCoroutine(() => runRewards(timeToRunAll, prevousSoft, previousTrophies));

        }

        /// <summary>
        /// Particle k of a kind (counting from 1) is switched on once the elapsed time passes k
        /// times duration divided by that kind's count, and at most one per kind per frame. Since
        /// the duration is at least 0.1 s per particle, the threshold after the last one is at
        /// least duration + 0.1. That is where the loop stops, so the counter never indexes past
        /// the array. With zero particles the interval is float infinity, so nothing is activated
        /// and nothing is indexed.
        /// </summary>
        private IEnumerator runRewards(float duration, int previousSoft, int previousTrophies)
        {
            int softCounter = 1;
            int trophyCounter = 1;
            var timer = NewTimerInSeconds(duration + 0.1f);

            float softTimer = duration / _rewardSoftObjects.Length;
            float trophyTimer = duration / _rewardStarsObjects.Length;

            int endSoft = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency);
            int endTrophies = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
            
            while (timer.ElapsedTimeInSeconds < duration + 0.1f)
            {
                if (timer.ElapsedTimeInSeconds > softTimer * softCounter)
                {
                    _rewardSoftObjects[softCounter - 1].SetActive(true);
                    softCounter++;
                }

                if (timer.ElapsedTimeInSeconds > trophyTimer * trophyCounter)
                {
                    _rewardStarsObjects[trophyCounter - 1].SetActive(true);
                    trophyCounter++;
                }

                // Mathf.Lerp clamps its fraction to 1, so during the extra 0.1 s the text holds at
                // the end value. "F0" shows the interpolated value as a whole number.
                _layout._consumablessoftamounttextTextmeshprougui.text =
                    Mathf.Lerp(previousSoft, endSoft, timer.ElapsedTimeInSeconds / duration).ToString("F0");
                _layout._consumablestrophiesamounttextTextmeshprougui.text = Mathf
                    .Lerp(previousTrophies, endTrophies, timer.ElapsedTimeInSeconds / duration).ToString("F0");
                yield return null;
            }

            // After a 0.9 s timer, the exact totals replace the rounded interpolated text, and
            // then the continue event is raised.
            yield return NewTimerInSeconds(0.9f);
            _layout._consumablessoftamounttextTextmeshprougui.text = endSoft.ToString();
            _layout._consumablestrophiesamounttextTextmeshprougui.text = endTrophies.ToString();
            onContinue();
        }

        private void onContinue()
        {
            OnContinueButtonPressed?.Invoke();
        }

        public void SetupPlayerUI(PlayerData playerData, PlayerData opponentData, int startingTrophies)
        {
            
        }

        public void SetupPlayerResultUI(bool playerWin, int playerTrophiesChange, int opponentTrophiesChange)
        {
            
        }

        public void SetupRewardsScreenUI(Sprite stadiumNameImage, int potSize)
        {
            
        }

        public void DoAnimation(float duration)
        {
            
        }

        public void SetGachaSkin(Box box, bool wasWin)
        {
            
        }
    }
}
