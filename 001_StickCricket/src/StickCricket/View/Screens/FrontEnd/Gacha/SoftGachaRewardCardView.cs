/*
 * Shows a soft-currency gacha reward and animates the balance from what it was before the reward
 * to the new total. The int overload of SetupUI computes the starting value before handing
 * "+amount" and that value to the base labels. StartAnimation waits one second, then interpolates
 * over two seconds and fires a tick effect at most 20 times.
 */
using System.Collections;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Data;
using StickCricket.Logic.Meta;
using StickCricket.View.Screens.FrontEnd.Gacha.RewardCards;
using StickCricket.View.Screens.Inventory;
using TMPro;
using Tech.Flow;
using Tech.Unity;
using UnityEngine;
using UnityEngine.UI;

using _Assets = StickCricket.Generated._Assets;
using _Menus = StickCricket.Generated._Assets._Menus;
using static StickCricket.Generated._Assets._Menus.Gacha;

namespace StickCricket.View.Screens.FrontEnd.Gacha
{
    public class SoftGachaRewardCardView : BaseGachaRewardCardView
    {
        private int _amount;
        private int _total;
        private int _startingAmount;

        public SoftGachaRewardCardView(Scope scope) : base(scope)
        { }

        protected override object PrefabKey => SoftGachaRewardCard;

        protected override void PostInstantiate() {
            base.PostInstantiate();
        }

        /// <summary>
        /// Unused path for this reward type; only the int overload stores the counts that the
        /// animation needs.
        /// </summary>
        public override void SetupUI(InventoryCardData card, int amount) { }

        public void SetupUI(int amount, int total) {
            _amount = amount;

            _total = total;
            // For example, a total of 500 with 150 won starts the display at 350.
            _startingAmount = _total - _amount;
            
            base.SetupUI($"+{amount}", _startingAmount.ToString());
        }

        public override void StartAnimation() {
            base.StartAnimation();

            // Limits the tick effects to 20; 150 coins gives a tick every 0.1 s, and 3 coins one
            // every 0.67 s.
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
                // The value is computed from elapsed time, not from frame count, so the count
                // finishes in two seconds at any frame rate.
                float tickAmount = Mathf.Lerp(_startingAmount, _total, timer.ElapsedTimeInSeconds / duration);
                
                SetTotalText(tickAmount.ToString("F0"));

                // The counter advances by one interval per check, so at most one tick fires per
                // frame.
                if (timer.ElapsedTimeInSeconds > tickCounter) {
                    tickCounter += tickEvery;

                    DoTotalTickAnimation();
                }

                yield return null;
            }
            
            // The loop can exit before the exact total is shown, so the total is written once more
            // at the end.
            SetTotalText(_total.ToString("F0"));
        }
    }
}
