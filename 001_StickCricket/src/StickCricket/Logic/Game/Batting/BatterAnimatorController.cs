/*
 * Drives the batter's Animator through named trigger, integer and float parameters.
 * UpdateLeaningPreparation records how far the ball is from its perfect time and uses that for
 * layer 1's weight. AnimateShot turns the same timing into a swing speed, and ResetAnimation
 * clears triggers and timing between balls. A wrong-shot animation sets a flag that suppresses
 * AnimateNoShot until the next reset, and menu idles can be held still briefly through a
 * coroutine.
 */
using StickCricket.Logic.Game.Data;
using Tech.Flow;
using UnityEngine;
using Random = Tech.General.Random;

namespace StickCricket.Logic.Game.Batting
{
    public class BatterAnimatorController : Transient, IBatterAnimatorController
    {
        /// <summary>
        /// Ball time minus perfect time from the latest leaning update; read by AnimateShot and
        /// cleared by ResetAnimation.
        /// </summary>
        private float _lastTiming;

        private readonly Animator BatterAnimator;

        private const string readyAnimationString = "Ready";
        private const string swingAnimationString = "Swing";
        private const string swingIDAnimationString = "SwingID";
        private const string swingSpeedAnimationString = "SwingSpeed";
        private const string batterNoShotAnimationString = "NoShot";
        private const string batterBodyBlowAnimationString = "BodyBlow";
        private const string batterVictoryAnimationString = "Victorious";
        private const string batterVictoryLoserAnimationString = "Lost";
        private const string gameIdleAnimationString = "Idle";
        private const string idleIDAnimationString = "IdleID";
        private const string menuCycleOffsetAnimationString = "MenuCycleOffset";


        /// <summary>
        /// Indexed by tier ID minus one in SelectMenuIdle.
        /// </summary>
        int[] menuIdleAnimationIDs = { 702, 801, 701, 703 };

        int[] gameIdleAnimationIDs = { 301, 302, 303 };
        /// <summary>
        /// Set by AnimateWrongShot and cleared only in ResetAnimation.
        /// </summary>
        bool _doingWrongShotAnimation = false;

        public BatterAnimatorController(Animator animator)
        {
            BatterAnimator = animator;
        }

        public void UpdateAnimator(RuntimeAnimatorController animatorController) => BatterAnimator.runtimeAnimatorController = animatorController;

        public void UpdateLeaningPreparation(float currentBallTime, float ballPerfectTime)
        {
            _lastTiming = currentBallTime - ballPerfectTime;

            // A timing of -0.3 gives a weight of 0.7; the layer is at full weight at the perfect
            // time and fades as the ball moves away from it.
            var weight = 1 - Mathf.Abs(_lastTiming);

            BatterAnimator.SetLayerWeight(1, weight);
        }

        /// <summary>
        /// Ready is triggered last, after the swing, no-shot and idle triggers are cleared, so no
        /// trigger left pending from the last ball can fire after it.
        /// </summary>
        public void ResetAnimation()
        { 
            _doingWrongShotAnimation = false;
            BatterAnimator.SetInteger(swingIDAnimationString, 0);
            BatterAnimator.ResetTrigger(swingAnimationString);
            BatterAnimator.ResetTrigger(batterNoShotAnimationString);
            BatterAnimator.ResetTrigger(gameIdleAnimationString);
            BatterAnimator.SetTrigger(readyAnimationString);
            BatterAnimator.SetLayerWeight(1, 0f);

            _lastTiming = 0f;
        }

        public void AnimateShot(BattingAction battingAction, float forcedSwingSpeed = 0f)
        {

            BatterAnimator.ResetTrigger(readyAnimationString);
            //perfect swing :
            // (Average distance per interval) / (Interval) = (Average Speed)
            // 30 / 15 = 2

            var swingSpeed = forcedSwingSpeed;

            // A non-zero forced speed skips the timing calculation entirely.
            if (swingSpeed == 0)
            {
                Tech.General.Log.Info("Animated shot " + battingAction.TimingID + " with timing " + _lastTiming);
                var rawTiming = _lastTiming;

                var fps = 60f;
                var distance = 30f;
                var perfectHitTime = 0.25f;

                // For example, a timing of 0 gives 30 / 0.25 / 60 = 2; a timing of 0.05 gives 30 /
                // 0.2 / 60 = 2.5. The remaining time is held to at least one frame.
                swingSpeed = distance / Mathf.Max(perfectHitTime - rawTiming, 1f / fps) / fps;
            }

            BatterAnimator.SetFloat(swingSpeedAnimationString, swingSpeed);
            BatterAnimator.SetInteger(swingIDAnimationString, battingAction.swingAnimationID);
            BatterAnimator.SetTrigger(swingAnimationString);

            SelectRandomGameIdle();
        }

        public void SelectRandomGameIdle()
        {
            BatterAnimator.SetTrigger(gameIdleAnimationString);
            var idleAnim = Random.RandomItem(gameIdleAnimationIDs);
            BatterAnimator.SetInteger(idleIDAnimationString, idleAnim);
        }

        public void DoVictoryAnimation(bool didWin)
        {
            if (didWin)
            {
                BatterAnimator.SetTrigger(batterVictoryAnimationString);
            }
            else
            {
                BatterAnimator.SetTrigger(batterVictoryLoserAnimationString);
            }
        }

		public void AnimateWrongShot(BowlingAction deliveryData)
        {
            BatterAnimator.ResetTrigger(readyAnimationString);
            BatterAnimator.ResetTrigger(gameIdleAnimationString);
            // Only the three left zones start the body-blow reaction, with swing IDs 401 to 403;
            // any other zone sets no trigger, yet the flag below is still set.
            switch (deliveryData.BattingStrikeZone)
            {
                case BattingStrikeZone.LowerLeft:
                    BatterAnimator.SetTrigger(batterBodyBlowAnimationString);
                    BatterAnimator.SetInteger(swingIDAnimationString, 401);
                    break;
                case BattingStrikeZone.MidLeft:
                    BatterAnimator.SetTrigger(batterBodyBlowAnimationString);
                    BatterAnimator.SetInteger(swingIDAnimationString, 402);
                    break;
                case BattingStrikeZone.UpperLeft:
                    BatterAnimator.SetTrigger(batterBodyBlowAnimationString);
                    BatterAnimator.SetInteger(swingIDAnimationString, 403);
                    break;
            }
			_doingWrongShotAnimation = true;
		}

		public void AnimateNoShot(BowlingAction deliveryData)
		{
            // Skipped after a wrong shot, so the body-blow animation is not replaced by the
            // no-shot one.
            if (!_doingWrongShotAnimation)
			{
                BatterAnimator.ResetTrigger(readyAnimationString);
				BatterAnimator.SetTrigger(batterNoShotAnimationString);
                SelectRandomGameIdle();
			}
		}

        public void SelectMenuIdle(int tierID, bool doAnimationDelay)
        {
            // Tier IDs are 1-based: tier 1 selects 702 and tier 4 selects 703, and values outside
            // 1 to 4 throw.
            BatterAnimator.SetInteger("ID", menuIdleAnimationIDs[tierID - 1]);
            if (doAnimationDelay)
                NewCoroutine(() => MenuIdleDelay(tierID));
        }

        private System.Collections.IEnumerator MenuIdleDelay(int tierID)
        {
            // Freezes the animator for half a second, counted in unscaled time so Time.timeScale
            // does not affect the wait.
            BatterAnimator.speed = 0;
            float randomDelay = 0.5f;
            while(randomDelay > 0)
            {
                randomDelay -= Time.unscaledDeltaTime;
                yield return null;
            }
            // The animator may be destroyed during the wait; Unity's null check skips the restore
            // in that case.
            if (BatterAnimator != null)
            {
                BatterAnimator.speed = 1;
            }
        }
    }
}
