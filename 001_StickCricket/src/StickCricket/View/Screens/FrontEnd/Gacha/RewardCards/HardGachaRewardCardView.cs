/*
 * Shows a hard-currency gacha reward and counts the displayed balance up from its old value to the
 * new one. The int overload of SetupUI passes "+amount" and the starting balance to the base
 * labels and stores the counts. StartAnimation then waits one second and runs a two-second count
 * with throttled tick effects.
 */
using System.Collections;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.View.Screens.Inventory;
using TMPro;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

using _Assets = StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using static StickCricket.Generated._Assets._Menus.Gacha;

namespace StickCricket.View.Screens.FrontEnd.Gacha.RewardCards
{
    internal class HardGachaRewardCardView : BaseGachaRewardCardView
    {
        private int _amount;

        private int _total;
        private int _startingAmount;

        public HardGachaRewardCardView(Scope scope) : base(scope)
        { }

        protected override object PrefabKey => HardGachaRewardCard;

        protected override void PostInstantiate()
        {
            base.PostInstantiate();
        }

        /// <summary>
        /// The card overload does nothing here; callers have to use the int overload, or the
        /// animation runs from zero to zero.
        /// </summary>
        public override void SetupUI(InventoryCardData card, int amount) { }

        public void SetupUI(int amount, int total)
        {
            // The shown starting value is the total minus the reward: a total of 120 with 20 won
            // shows "+20" and 100.
            base.SetupUI($"+{amount}", (total - amount).ToString());
            _amount = amount;

            _total = total;
            _startingAmount = _total - _amount;
        }

        public override void StartAnimation()
        {
            base.StartAnimation();

            // Up to 20 ticks are spread over the two seconds; for an amount of 5 that is one every
            // 0.4 s.
            int step = Mathf.Min(_amount, 20);
            
            float duration = 2f;
            
            float tickEvery = duration / step;

            NewCoroutine(() => doTickAnimation(duration, tickEvery));
        }

        private IEnumerator doTickAnimation(float duration, float tickEvery)
        {
            yield return NewTimerInSeconds(1);
            
            float tickCounter = 0;

            var timer = NewTimerInSeconds(duration);
            
            while (timer.ElapsedTimeInSeconds < duration)
            {
                // Moves linearly from the old to the new balance by the fraction of the two
                // seconds that has passed.
                float tickAmount = Mathf.Lerp(_startingAmount, _total, timer.ElapsedTimeInSeconds / duration);
                
                SetTotalText(tickAmount.ToString("F0"));
                if (timer.ElapsedTimeInSeconds > tickCounter) {
                    tickCounter += tickEvery;
                    DoTotalTickAnimation();
                }

                yield return null;
            }
            
            // Sets the exact total, because the last loop frame can end just before the full
            // value.
            SetTotalText(_total.ToString("F0"));
        }
    }
}
