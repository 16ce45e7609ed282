/*
 * Provides one side's panel on the rewards screen, plus two prefab-backed reward item physicals.
 * Each RewardsScreenPlayerView owns four bowler card views. Once given its panel, it fills in
 * name, score, avatar, flag, deck, result and trophy text, and spawns a character in its uniform.
 * Its timed animation counts trophies and, on a win, coins while revealing cloned coin items.
 * Calls must follow the order CreatePhysical, PostLoad, the Setup methods, then DoAnimation, since
 * each relies on fields set by the earlier ones.
 */
using System.Collections;
using StickCricket.Logic.PlayerCharacter;
using PriveZa.Screens.Presenter;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Screens.Game;
using StickCricket.Logic.Screens.Game.RoundLostScreen;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Flow;
using StickCricket.View.PlayerCharacter;
using StickCricket.Screens.Game.RoundLost;
using PriveZa.Screens.Controller;
using UnityEngine;
using StickCricket.Generated;
using _Assets = StickCricket.Generated._Assets;
using StickCricket.View.Screens.FrontEnd.Gacha;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.View.Screens.Inventory;

namespace StickCricket.View.Screens.Game.GameRewardsScreen
{
    /// <summary>
    /// Serves as the template that getSoftObjects clones for each coin item.
    /// </summary>
    public class RewardScreenSoftItemView : ScreenPhysical
    {
        protected override object PrefabKey => _Assets._Menus._Game.GameRewardsScreen.GameRewardsCashObject;

        public RewardScreenSoftItemView(Tech.Unity.Scope scope) : base(scope)
        {
        }
    }
    
    public class RewardScreenStarItemView : ScreenPhysical
    {
        protected override object PrefabKey => _Assets._Menus._Game.GameRewardsScreen.GameRewardsStarObject;

        public RewardScreenStarItemView(Tech.Unity.Scope scope) : base(scope)
        {
        }
    }
    
    

    public class RewardsScreenPlayerView: Tech.Flow.Transient
    {
        private readonly Tech.Unity.Scope Scope;
        private RewardsScreenPlayerLayout _layout;
        private GameObject _prefab;
        private RewardScreenSoftItemView _masterSoftAnimation;
        private int _startingStars;
        private int _trophyChange;
        private bool _wasWin;
        private bool _isPlayer;

        private bool _showBox;

        /// <summary>
        /// Number of bowler cards shown; the deck arrays read in SetupPlayerUI need at least this
        /// many entries.
        /// </summary>
        const int deckSize = 4;
        
        GameCardView[] cardViews;

        PlayerCharacter.PlayerCharacter _playerCharacter;

        GachaSpineView _spineView;
        public RewardsScreenPlayerView(Tech.Unity.Scope scope) : base()
        {
            Scope = scope;
            cardViews = new GameCardView[deckSize];
            for (int a = 0; a < deckSize; a++)
            {
                // Every card view starts as a bowler card; each gets its real card ID and level in
                // SetupPlayerUI.
                cardViews[a] = new GameCardView(scope, Logic.Meta.Data.Cards.CardType.Bowler, false);
            }
        }

        public void CreatePhysical()
        {
            _masterSoftAnimation = new RewardScreenSoftItemView(Scope);
        }
        public void PostLoad(GameObject prefab)
        {
            _prefab = prefab;
            _layout = _prefab.GetComponent<RewardsScreenPlayerLayout>();
            
            for (int a = 0; a < cardViews.Length; a++)
            {
                cardViews[a].Instantiate();
                // Card n is anchored to BowlerParents[n], so the layout needs four parents.
                cardViews[a].AnchorBaseCardToParent(_layout.BowlerParents[a]);
            }
            
            _spineView = new GachaSpineView(_layout.SkeletonGraphic);
        }

        public void SetupPlayerUI(PlayerData data, int startingTrophies, Sprite flag, bool isPlayer)
        {
            _layout.NameText.text = data.PlayerName;
            // The score is looked up from the game scorer using this player's data rather than
            // passed in.
            _layout.ScoreText.text = Logic.Core.Globals.PlayerData.GetDataModel<Logic.Screens.Game.GameScreenModel>().GameScorerModel.GetScoreForPlayer(data).TotalScore.ToString();

            _startingStars = startingTrophies;
            _layout.PlayerIcon.texture = Logic.Core.TextureUtility.Texture2DFromEncodedPNG(data.PlayerAvatar);

            _layout.FlagIcon.sprite = flag;
            
            _isPlayer = isPlayer;

            for (int a = 0; a < cardViews.Length; a++)
            {
                var card = Logic.Meta.MetaData.Instance.CardsData[data.CardDeck.BowlerDeckCardIDs[a]];
                cardViews[a].SetupCard(card.ID, data.CardDeck.BowlerDeckCardLevels[a]);
            }
        }


        public void SetupResultUI(bool wasWin, int trophyChange, bool isPlayer)
        {
            _layout.WinResultObject.SetActive(wasWin);
            _layout.LoseResultObject.SetActive(!wasWin);

            string trophies = string.Empty;

            // A win shows "+N", a local player's loss "-N", and an opponent's loss the value as
            // passed, so a change of 12 shows as "+12", "-12" or "12".
            if (wasWin)
                trophies = "+" + trophyChange.ToString();
            else if (isPlayer)
                trophies = "-" + trophyChange.ToString();
            else
                trophies = trophyChange.ToString();

            _layout.RewardsTrophiesText.text = trophies;
            
            _layout.CurrentSoftText.text = 0.ToString();

            _wasWin = wasWin;

            // This uses the _isPlayer field set in SetupPlayerUI, not the parameter. A local
            // player's loss of 12 becomes -12, while the opponent's change is kept as given.
            if (_isPlayer)
            {
                _trophyChange = wasWin ? trophyChange : trophyChange * -1;
            }
            else
            {
                _trophyChange = trophyChange;
            }
            
            _layout.CurrentTrophiesText.text = _startingStars.ToString();
            
        }
        
        public void DoAnimation(float duration)
        {
            NewCoroutine(() => doAnimation(duration));
        }

        IEnumerator doAnimation(float duration)
        {
            float timer = 0;
            // Only a win earns coins: the stadium prize, truncated to an int. A loss counts 0 and
            // skips the coin branch below.
            int winAmount = (int)(_wasWin? Logic.Core.Globals.PlayerData.GetDataModel<GameScreenModel>().GameRunner.GameModel.Settings.StadiumData.Prize : 0);
            var softObject = getSoftObjects(winAmount);
            // The gacha box shows only for the local player on a win, and only if SetGachaSkin set
            // _showBox before this coroutine began.
            _layout.SkeletonGraphic.gameObject.SetActive(_wasWin && _showBox && _isPlayer);

            // The counting target is clamped at zero, so 5 starting trophies with a change of -8
            // counts down to 0.
            int endTrophies = Mathf.Max(0, _startingStars + _trophyChange);

            int counter = 1;

            bool bagThudPlayed = false;
            while (timer < duration)
            {

                // The thud plays once, after one second, and only while the box is visible.
                if (_layout.SkeletonGraphic.gameObject.activeInHierarchy && !bagThudPlayed && timer > 1)
                {
                    bagThudPlayed = true;
                    GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.thud, Scope);
                }
                
                if (_wasWin)
                {
                    _layout.CurrentSoftText.text = Mathf.Lerp(0, winAmount, timer / duration).ToString("F0");

                    // At most one coin item is revealed per frame, each time the timer passes
                    // duration*counter/(count-1). With 20 items over 3 seconds, the first
                    // threshold is about 0.158 seconds.
                    if (timer > (duration * counter) / (softObject.Length-1))
                    {
                        counter++;
                        softObject[counter-1].SetActive(true);
                        GameGlobals.AudioManager.PlayOneShotAudioAsync(_Assets.Audio.tick, Scope);
                    }
                }

                _layout.CurrentTrophiesText.text = Mathf.Lerp(_startingStars, endTrophies, timer / duration).ToString("F0");
                // The timer advances by each frame's delta, so the counts follow real time.
                timer += Time.deltaTime;
                yield return null;
            }
            // The final texts are written directly, since the loop ends before the lerp reaches
            // its end.
            _layout.CurrentTrophiesText.text = (_startingStars + _trophyChange).ToString();
            _layout.CurrentSoftText.text = winAmount.ToString();
        }

        RewardScreenSoftItemView[] getSoftObjects(int softAmount)
        {
            // At most 20 coin items are cloned however large the prize; a prize of 7 clones 7.
            int amount = Mathf.Min(softAmount, 20);
            RewardScreenSoftItemView[] items = new RewardScreenSoftItemView[amount];
            for (int x = 0; x < amount; x++)
            {
                items[x] = _masterSoftAnimation.CloneInstantiate<RewardScreenSoftItemView>();
                items[x].SetParent(_layout.SoftParent, true);
                var anim = items[x].GameObject.GetComponent<UIAnimation>();
                // Each clone's UIAnimation moves it from the layout's start position to its end
                // position.
                anim.FromPosition = _layout.SoftStartPosition;
                anim.ToPosistion = _layout.SoftEndPosition;
            }
            return items;
        }

        public void SetupPlayer(Transform spawnPoint, PlayerData data, UniformDataCollectionObject allUniformData)
        {
            // The character is created at once, but its assets load in the coroutine, which then
            // dresses it in the uniform matching the player's uniform ID.
            _playerCharacter = new PlayerCharacter.PlayerCharacter(Scope, data, CharacterDisplay.EndRound, spawnPoint, false);
            NewCoroutine(() => createCharacterAsync(data, allUniformData));
        }

        private IEnumerator createCharacterAsync(PlayerData data, UniformDataCollectionObject allUniformData)
        {
            yield return _playerCharacter.LoadAsync();
            var uniformData = allUniformData.GetUniformForID(data.CharacterData.UniformID);
            _playerCharacter.CreateCharacter(uniformData);
        }

        public void SetGachaSkin(Box box)
        {
            _spineView.SetSkin(GameGlobals.MetaData.BoxesData[box.ID].GameData.SpineSkinName);

            // Whether the box is shown depends on a gacha slot being free at the moment the skin
            // is set.
            _showBox = Logic.Core.Globals.GachasManager.GachaSlotManager.CanAddGacha();
        }
    }
    
    
}
