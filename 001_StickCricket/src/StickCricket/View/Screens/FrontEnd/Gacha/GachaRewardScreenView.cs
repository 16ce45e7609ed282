/*
 * Shows the rewards of an opened gacha box one card at a time. On entering the screen, it clones a
 * reward card and a small slot card from master templates for each reward, in this order: soft
 * currency, then hard currency, then each reward card entry. Each reward takes the next slot index
 * and switches on that slot's question animation. The first tap plays the box open animation and
 * reveals card 0 after 0.65 seconds. Each later NextCard call hides the previous card, reveals the
 * next one and counts the remainder down. All clones are deleted when the screen exits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Screens.FrontEnd.Gacha;
using StickCricket.Logic.Sections;
using StickCricket.View.Core;
using StickCricket.View.Screens.FrontEnd.Gacha.RewardCards;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Screens.View;
using PriveZa.Screens.Presenter;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Object = System.Object;
using StickCricket.Generated;
using StickCricket.View.Screens.FrontEnd.Gacha;

namespace StickCricket.View.Screens.FrontEnd.Gacha
{

    public class GachaRewardScreenView : SectionScreenView<GachaRewardsScreenModel, FrontEndSection>, IGachaRewardScreenView
    {
        private GachaRewardLayout _layout;
        /// <summary>
        /// Master templates built once in CreatePhysicals; they are never shown themselves and only
        /// serve as sources for CloneInstantiate each time the screen is entered.
        /// </summary>
        private CardGachaRewardCardView _masterCardGachaRewardCard;
        private SoftGachaRewardCardView _masterSoftGachaRewardCard;
        private HardGachaRewardCardView _masterHardGachaRewardCard;
        private GameCardView _masterBatCardView;
        private GameCardView _masterBowlerCardView;
        private BaseCardView _masterSoftCardView;
        private BaseCardView _masterHardCardView;

        /// <summary>
        /// Kept in reveal order, so list position, reward slot index and question animation index
        /// all refer to the same reward.
        /// </summary>
        private List<BaseGachaRewardCardView> _gachaRewardCards = new List<BaseGachaRewardCardView>();
        private List<BaseCardView> _baseCardViews = new List<BaseCardView>();

        public event Action NextCardButtonPressed;

        public int NumberOfRewards => _gachaRewardCards.Count;

        private GachaSpineView _spineView;

        /// <summary>
        /// Set by FirstTap and cleared by NextCard, so a NextCard that arrives during firstTap's
        /// 0.65 second wait stops the coroutine from revealing card 0 afterwards.
        /// </summary>
        private bool _continueAnimation;

        #region Life Cycle

        public GachaRewardScreenView(FrontEndSection section) : base(section, "GachaRewardsScreenView")
        {
        }

        protected override object PrefabKey => Generated._Assets._Menus.Gacha.GachaRewardsScreen;

        protected override void CreatePhysicals()
        {
            base.CreatePhysicals();

            _masterCardGachaRewardCard = new CardGachaRewardCardView(this);

            _masterSoftGachaRewardCard = new SoftGachaRewardCardView(this);

            _masterHardGachaRewardCard = new HardGachaRewardCardView(this);

            _masterBatCardView = new GameCardView(this, CardType.Bat, true);

            _masterBowlerCardView = new GameCardView(this, CardType.Bowler, true);

            _masterSoftCardView = new BaseCardView(this, CardType.Soft, true, false);

            _masterHardCardView = new BaseCardView(this, CardType.Hard, true, false);
        }

        protected override void PostLoad()
        {
            base.PostLoad();

            _layout = Physical.GameObject.GetComponent<GachaRewardLayout>();
            // The next button does not advance cards itself; onNextCard only raises
            // NextCardButtonPressed, and whoever handles it is expected to call NextCard.
            _layout.NextButton.onClick.AddListener(onNextCard);

            // Needs _layout to be set first, because the spine view is built on the layout's
            // SkeletonGraphic.
            _spineView = new GachaSpineView(_layout.SkeletonGraphic);
        }

        protected override void EnteredScreen()
        {
            base.EnteredScreen();

            // Turns every question animation off so that only the slots filled below are switched
            // back on for this opening.
            resetAnimations();

            // The previous clones were already deleted in ExitedScreen; clearing here drops the
            // stale references before the lists are rebuilt.
            _gachaRewardCards.Clear();
            _baseCardViews.Clear();

            int index = 0;

            // Zero currency rewards get no card, so the slot indices stay packed: with no soft
            // currency, the hard currency card takes index 0.
            if (Model.GachaOpening.Rewards.SoftCurrencyAmount > 0)
            {

                SoftGachaRewardCardView card = _masterSoftGachaRewardCard.CloneInstantiate<SoftGachaRewardCardView>();
                // setupGachaRewardCard registers the card, fills the base amount and total texts
                // and parents it hidden; the type-specific SetupUI overload then runs on the same
                // card.
                setupGachaRewardCard(card, Model.GachaOpening.Rewards.SoftCurrencyAmount, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency));

                card.SetupUI(Model.GachaOpening.Rewards.SoftCurrencyAmount, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency));

                setupCardView(CardType.Soft, index);

                // index addresses QuestionAnimations and RewardsSlot directly, so the number of
                // rewards must not exceed the length of those arrays.
                _layout.QuestionAnimations[index].gameObject.SetActive(true);
                index++;
            }

            if (Model.GachaOpening.Rewards.HardCurrencyAmount > 0)
            {

                HardGachaRewardCardView card = _masterHardGachaRewardCard.CloneInstantiate<HardGachaRewardCardView>();
                setupGachaRewardCard(card, Model.GachaOpening.Rewards.HardCurrencyAmount, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency));

                card.SetupUI(Model.GachaOpening.Rewards.HardCurrencyAmount, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency));

                setupCardView(CardType.Hard, index);

                _layout.QuestionAnimations[index].gameObject.SetActive(true);
                index++;
            }

            foreach (var map in Model.GachaOpening.Rewards.Cards)
            {

                var card = _masterCardGachaRewardCard.CloneInstantiate<CardGachaRewardCardView>();

                // map.Key identifies the card, map.Value is the number won; the owned inventory
                // entry supplies the collected count shown as the total.
                var cardData = MetaData.Instance.CardsData[map.Key];

                var card2 = Globals.PlayerData.GetDataModel<CardInventoryDataModel>().OwnedCards[map.Key];

                setupGachaRewardCard(card, map.Value, card2.CardsCollected);

                setupCardView(cardData.Type, index, card2, map.Value);


                card.SetupUI(card2, map.Value);

                _layout.QuestionAnimations[index].gameObject.SetActive(true);

                index++;
            }


            _layout.TapToContinuePanel.SetActive(true);
            _layout.CounterParent.SetActive(true);
            // Starts at the full count; firstTap lowers it to Count - 1 when card 0 appears.
            _layout.CounterText.text = _gachaRewardCards.Count.ToString();

            // The skin comes from the opened box's data and is applied before the land animation
            // starts.
            _spineView.SetSkin(GameGlobals.MetaData.BoxesData[Model.GachaOpening.BoxId].GameData.SpineSkinName);

            _spineView.Land();

        }

        /// <summary>
        /// Indexes RewardsSlot with the same i as QuestionAnimations, so RewardsSlot must be at
        /// least as long.
        /// </summary>
        private void resetAnimations()
        {
            _spineView.Reset();

            for (int i = 0; i < _layout.QuestionAnimations.Length; i++)
            {
                _layout.QuestionAnimations[i].StopAnimation();
                _layout.QuestionAnimations[i].ResetAnimation();

                _layout.RewardsSlot[i].GetComponent<UIAnimation>().StopAnimation();
                _layout.RewardsSlot[i].GetComponent<UIAnimation>().ResetAnimation();

                _layout.QuestionAnimations[i].gameObject.SetActive(false);
            }
        }

        protected override void ExitedScreen()
        {
            base.ExitedScreen();

            foreach (BaseGachaRewardCardView card in _gachaRewardCards)
            {
                card.Delete();
            }

            foreach (BaseCardView card in _baseCardViews)
            {
                card.Delete();
            }

            // Called once the reward cards are gone, after the inventory has been changed by this
            // opening.
            Globals.PlayerData.GetDataModel<CardInventoryDataModel>().ShowCardInidcator();
        }


        #endregion

        private void onNextCard()
        {
            GameGlobals.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.button, SectionScope);

            NextCardButtonPressed?.Invoke();
        }

        /// <summary>
        /// The flag is raised before the coroutine starts so that firstTap's delayed check sees it.
        /// </summary>
        public void FirstTap()
        {
            _continueAnimation = true;
            NewCoroutine
            (
                () => firstTap(),
                true,
                "Coroutine"
            );
        }

        /// <summary>
        /// index is the count of cards already shown. With 3 cards, NextCard(1) hides card 0, shows
        /// card 1, sets the counter to 3 - 2 = 1 and ends question animation 0. NextCard(2) shows
        /// card 2, sets the counter to 0 and hides it because index reaches 3. Passing Count or
        /// more indexes past the list.
        /// </summary>
        public void NextCard(int index)
        {
            _continueAnimation = false;
            _gachaRewardCards[index - 1].SetActive(false);

            index++;

            _gachaRewardCards[index - 1].SetActive(true);
            _gachaRewardCards[index - 1].StartAnimation();

            _layout.CounterText.text = (_gachaRewardCards.Count - index).ToString();

            _layout.QuestionAnimations[index - 1].BeginAnimation();

            _spineView.OnTap();

            // Ends the question animation of the slot before the one just begun.
            if (index - 2 >= 0)
            {
                _layout.QuestionAnimations[index - 2].EndAnimaition();
                _layout.QuestionAnimations[index - 2].StopAnimation();
            }

            if (index == _gachaRewardCards.Count)
            {
                _layout.CounterParent.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the tap prompt and starts the open animation. Card 0 appears only if no NextCard
        /// arrived during the wait.
        /// </summary>
        private IEnumerator firstTap()
        {
            _layout.TapToContinuePanel.SetActive(false);
            _spineView.StartOpenAni();


            // Gives the spine open animation 0.65 seconds before the first card appears.
            yield return NewTimerInSeconds(0.65f, "Timer");

            if (_continueAnimation)
            {
                _gachaRewardCards[0].SetActive(true);
                _layout.QuestionAnimations[0].BeginAnimation();
                _layout.CounterText.text = (_gachaRewardCards.Count - 1).ToString();
                _gachaRewardCards[0].StartAnimation();
            }
        }

        /// <summary>
        /// Bat and Bowler use card and amount. The currency cases ignore them and read the amounts
        /// from the model. Any other type throws NotImplementedException.
        /// </summary>
        private void setupCardView(CardType type, int index, InventoryCardData card = null, int amount = 0)
        {
            BaseCardView cardView;

            switch (type)
            {
                case CardType.Bat:
                    cardView = _masterBatCardView.CloneInstantiate<BaseCardView>();
                    cardView.SetupAddingCards(card, amount);

                    break;

                case CardType.Bowler:
                    cardView = _masterBowlerCardView.CloneInstantiate<BaseCardView>();
                    cardView.SetupAddingCards(card, amount);
                    break;

                case CardType.Hard:
                    cardView = _masterHardCardView.CloneInstantiate<BaseCardView>();
                    cardView.SetupCurrencyCard(Model.GachaOpening.Rewards.HardCurrencyAmount, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.HardCurrency));

                    break;

                case CardType.Soft:
                    cardView = _masterSoftCardView.CloneInstantiate<BaseCardView>();
                    cardView.SetupCurrencyCard(Model.GachaOpening.Rewards.SoftCurrencyAmount, Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.SoftCurrency));
                    break;

                default:
                    throw new NotImplementedException($"Card type : {type}");
            }

            _baseCardViews.Add(cardView);

            // The card is parented into the reward slot at index, then moved to the slot's origin
            // and given unit scale so that it sits centred in that slot.
            cardView.SetParent(_layout.RewardsSlot[index], true);

            cardView.SetPosition(Vector2.zero);

            cardView.SecScale(new Vector2(1, 1));

        }

        /// <summary>
        /// Adds the card to the reveal list, fills its texts and parents it under CardsParent. It
        /// stays hidden until firstTap or NextCard activates it.
        /// </summary>
        private void setupGachaRewardCard(BaseGachaRewardCardView cardView, int amount, int total)
        {
            _gachaRewardCards.Add(cardView);

            cardView.SetupUI(amount.ToString(), total.ToString());

            cardView.SetParent(_layout.CardsParent, true);

            cardView.SetActive(false);
        }

        /// <summary>
        /// Only returns the box spine to land_idle; cards and question animations are untouched.
        /// </summary>
        public void ResetAnimation()
        {
            _spineView.Reset();
        }
    }

}
