/*
 * Drives the bowler's Animator through named parameters. The integer BallID selects the delivery
 * animation. The Ready, Bowl and End triggers run the bowling cycle, and Turn or Celebrate follows
 * the ball's result. Pausing sets the animator speed.
 */
using UnityEngine;
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Game.Bowling
{
    public class BowlerAnimatorController : IBowlerAnimatorController
    {
        private readonly Animator BowlerAnimator;

        const string ballIDString = "BallID";
        const string bowlTriggerString = "Bowl";
        const string bowlReadyTriggerString = "Ready";

        const string bowlingEndedTriggerString = "End";
        const string bowlingTurnTriggerString = "Turn";
        const string bowlingCelebrateTriggerString = "Celebrate";

        public BowlerAnimatorController(Animator animator)
        {
            this.BowlerAnimator = animator;
        }

        /// <summary>
        /// Clears the post-result triggers first so a leftover Turn or Celebrate cannot fire in the
        /// next cycle. It then sets the ball ID and fires End.
        /// </summary>
        public void ResetAnimation(int bowlerAnimationID)
        {
            BowlerAnimator.ResetTrigger(bowlingTurnTriggerString);
            BowlerAnimator.ResetTrigger(bowlingCelebrateTriggerString);
            BowlerAnimator.SetInteger(ballIDString, bowlerAnimationID);
            BowlerAnimator.SetTrigger(bowlingEndedTriggerString);
        }

        /// <summary>
        /// Sets the ball ID before the Ready and Bowl triggers so that transitions read the new ID.
        /// </summary>
        public void AnimateDelivery(int bowlerAnimationID)
        {
            BowlerAnimator.SetInteger(ballIDString, bowlerAnimationID);
            BowlerAnimator.SetTrigger(bowlReadyTriggerString);
            BowlerAnimator.SetTrigger(bowlTriggerString);
        }

        /// <summary>
        /// Animator triggers stay set until a transition consumes them, so pending ones are cleared
        /// here.
        /// </summary>
        public void ClearTriggers()
        {
            BowlerAnimator.ResetTrigger(bowlTriggerString);
            BowlerAnimator.ResetTrigger(bowlReadyTriggerString);
            BowlerAnimator.ResetTrigger(bowlingEndedTriggerString);
        }

        /// <summary>
        /// A wicket plays the celebration; any other result plays the turn.
        /// </summary>
        public void BallResultReceived(bool isWicket)
        {
            if (isWicket)
            {
                BowlerAnimator.SetTrigger(bowlingCelebrateTriggerString);
            }
            else
            {
                BowlerAnimator.SetTrigger(bowlingTurnTriggerString);
            }
        }

        /// <summary>
        /// A speed of 0 freezes the animator in place, and 1 resumes normal playback.
        /// </summary>
        public void SetAnimatorPaused(bool isPaused)
        {
            if (isPaused)
            {
                BowlerAnimator.speed = 0;
            }
            else
            {
                BowlerAnimator.speed = 1f;
            }
        }
    }
}
