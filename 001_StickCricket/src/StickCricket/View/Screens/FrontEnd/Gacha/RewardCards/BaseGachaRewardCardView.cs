/*
 * Base for the reward cards that the reward screen reveals one by one. It fetches its layout after
 * instantiation and offers helpers that set the amount and total texts, and that play the total
 * tick animation with a tick sound. Subclasses supply the card-specific SetupUI overload and can
 * extend StartAnimation, which here only resets the tick animation.
 */
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta.Data.Cards;
using StickCricket.View.Core;
using StickCricket.View.Screens.Inventory;
using StickCricket.View.Utility;
using PriveZa.Screens.Presenter;
using TMPro;
using UnityEngine.UI;
using StickCricket.Generated;

namespace StickCricket.View.Screens.FrontEnd.Gacha.RewardCards
{
    public abstract class BaseGachaRewardCardView : StickCricketPhysical
    {
        #region Member Variables

        private BaseGachaRewardLayout _layout;

        /// <summary>
        /// Not used in this class; these are timing constants for subclasses.
        /// </summary>
        protected const float AnimationDelay = 1f;
        protected const float AnimationDuration = 2;

        #endregion

        #region Life Cycle

        public abstract void SetupUI(InventoryCardData card, int amount);

        public BaseGachaRewardCardView(Tech.Unity.Scope scope) : base(scope, nameof(StickCricketPhysical))
        {

        }

        protected override void PostInstantiate()
        {
            base.PostInstantiate();

            // _layout is null until this runs, so the text setters and animations must not be
            // called on an uninstantiated card.
            _layout = GameObject.GetComponent<BaseGachaRewardLayout>();

        }

        #endregion

        /// <summary>
        /// Virtual, so a subclass can replace how the amount and total strings are shown.
        /// </summary>
        public virtual void SetupUI(string amount, string total)
        {
            SetAmountText(amount);
            SetTotalText(total);
        }

        protected void SetAmountText(string amount)
        {
            _layout.AmountText.text = amount;
        }

        protected void SetTotalText(string total)
        {
            _layout.TotalAmountText.text = total;
        }

        protected void DoTotalTickAnimation()
        {
            _layout.TotalTickAnimation.BeginAnimation();
            GameGlobals.AudioManager.PlayOneShotAudioAsync(Generated._Assets.Audio.tick, Scope);
        }

        /// <summary>
        /// Resetting here puts the tick animation back at its start each time the card is revealed.
        /// </summary>
        public virtual void StartAnimation()
        {
            _layout.TotalTickAnimation.ResetAnimation();
        }



    }
}
