/*
 * Shows one gacha reward slot for a won card and animates how the card's collected count grows
 * toward its next upgrade threshold. SetupUI must run first: it fills the name, the amount and the
 * total labels, picks the bat or bowler card object, and stores the before, after and threshold
 * counts. It also decides whether to show the new-card badge or the upgrade-available hint.
 * StartAnimation then starts a coroutine that counts the label and the fill bar from the old count
 * to the new one over two seconds.
 */
using System.Collections;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.View.Core;
using StickCricket.View.Screens.Inventory;
using TMPro;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;
using StickCricket.Logic.Utility.Analytics;
using StickCricket.View.Screens.FrontEnd.Gacha;

using _Assets = StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using static StickCricket.Generated._Assets._Menus.Gacha;

namespace StickCricket.View.Screens.FrontEnd.Gacha.RewardCards
{
    public class CardGachaRewardCardView : BaseGachaRewardCardView
    {
        private CardGachaRewardLayout _layout;

        private BaseCardView _cardView;

        private int _amount;

        private int _total;
        /// <summary>
        /// Count before this reward; with 7 cards collected of which 3 were just won, this is 4,
        /// the value the animation starts from.
        /// </summary>
        private int _startingAmount;

        /// <summary>
        /// Cards needed for the next level, read from the stats entry at index CardLevel. This is
        /// the denominator of both the "x / y" label and the fill bar.
        /// </summary>
        private uint _nextAmount;
        
        public CardGachaRewardCardView(Scope scope) : base(scope)
        { }

        protected override object PrefabKey => CardGachaRewardCard;

        protected override void PostInstantiate() {
            base.PostInstantiate();

            _layout = GameObject.GetComponent<CardGachaRewardLayout>();
        }

        /// <summary>
        /// Fills every field StartAnimation reads, so this has to be called before the animation
        /// starts.
        /// </summary>
        public override void SetupUI(InventoryCardData card, int amount) {
            _layout.CardNameText.text = card.CardData.Name;
            SetAmountText($"x{amount}");

            _total = card.CardsCollected;
            _amount = amount;
            _startingAmount = _total - _amount;
            
            if (card.CardType == CardType.Bat) {
                _cardView = new BaseCardView(Scope, _layout.BatCardObject, true);
                
                _nextAmount = MetaData.Instance.BatStats[card.CardData.ItemID].Entries[card.CardLevel].CardUpgrade;
            }
            else if (card.CardType == CardType.Bowler) {
                _nextAmount = MetaData.Instance.BowlerStats[card.CardData.ItemID].Entries[card.CardLevel].CardUpgrade;

                _cardView = new BaseCardView(Scope, _layout.BowlerCardObject, true);
            }
            
            SetTotalText($"{_startingAmount} / {_nextAmount}");

            _cardView.SetupCard(card, true);

            bool immediateUpgrade = false;
            
            // Zero means every collected copy came from this reward, so the player did not own the
            // card before.
            if (card.CardsCollected - amount == 0)
            {
                //did we just get a new card?
                switch (card.CardData.Rarity)
                {
                    // A new card counts as an immediate upgrade only at level 1 for Common, 3 for
                    // Rare and 5 for Epic; any other rarity or level leaves the flag false.
                    case CardRarity.Common:
                        if(card.CardLevel == 1) {
                            immediateUpgrade = true;
                        }
                        break;
                    case CardRarity.Rare:
                        if(card.CardLevel == 3) {
                            immediateUpgrade = true;
                        }
                        break;
                    case CardRarity.Epic:
                        if(card.CardLevel == 5) {
                            immediateUpgrade = true;
                        }
                        break;
                }
            }
            
            //show button for new card
            if (immediateUpgrade) {
                // Sets the new-card flag on the shared inventory model, so the flag outlives this
                // view.
                Globals.PlayerData.GetDataModel<CardInventoryDataModel>().SetHasNewCard(true);
            }
            
            _layout.NewCardText.SetActive(immediateUpgrade);
            
            //else, show this if we obtained enough cards to upgrade
            if(immediateUpgrade == false) {
                _layout.UpgradeAvaliableText
                               .SetActive(_total >= _nextAmount);
            }
            
            // Only the card object matching the type stays visible. Both rarity frames get the
            // same border sprite, so whichever one is visible is correct.
            _layout.BowlerCardObject.SetActive(card.CardType == CardType.Bowler);
            _layout.BatCardObject.SetActive(card.CardType == CardType.Bat);
            _layout.BatterRarityFrame.sprite = GameGlobals.CardSpriteManager.GameCardBorders[card.CardData.Rarity];
            _layout.BowlerRarityFrame.sprite = GameGlobals.CardSpriteManager.GameCardBorders[card.CardData.Rarity];
        }

        /// <summary>
        /// Does nothing here; this view builds its labels from the card data overload instead.
        /// </summary>
        public override void SetupUI(string amount, string total) { }

        public override void StartAnimation() {
            base.StartAnimation();

            // Caps the number of tick effects at 20. Winning 50 cards gives ticks every 0.1 s over
            // the 2 s, while winning 4 gives one every 0.5 s.
            int step = Mathf.Min(_amount, 20);

            float duration = 2f;

            float tickEvery = duration / step;

            NewCoroutine(() => doTickAnimation(duration, tickEvery));
        }

        private IEnumerator doTickAnimation(float duration, float tickEvery)
        {
            // The bar first shows the old fraction, such as 4 / 10 = 0.4, and holds for one second
            // before counting starts.
            _layout.FillImage.fillAmount = _startingAmount / (float)_nextAmount;
            yield return NewTimerInSeconds(1);

            float tickCounter = 0;

            var timer = NewTimerInSeconds(duration);
            
            while (timer.ElapsedTimeInSeconds < duration)
            {
                // Interpolates by elapsed time; from 4 to 8 at one second of two this gives 6,
                // shown rounded with "F0".
                float tickAmount = Mathf.Lerp(_startingAmount, _total, timer.ElapsedTimeInSeconds / duration);
                
                var tickText = tickAmount.ToString("F0");
                
                SetTotalText($"{tickText} / {_nextAmount}");
                
                _layout.FillImage.fillAmount = tickAmount / (float)_nextAmount;

                // Adds one step per passing frame at most, so a slow frame delays ticks rather
                // than firing several at once.
                if (timer.ElapsedTimeInSeconds > tickCounter) {
                    tickCounter += tickEvery;
                    DoTotalTickAnimation();
                }

                yield return null;
            }
            
            // The loop ends once elapsed time passes the duration, so its last frame may stop
            // short of the total; this sets the exact final value.
            SetTotalText($"{_total} / {_nextAmount}");
        }
    }
}
