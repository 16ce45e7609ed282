/*
 * Declares the batter's animation contract and the physical batter that exposes it, together with
 * particle-effect and shot-trail controls.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.View;


using UnityEngine;

namespace StickCricket.Logic.Game.Batting
{
    public interface IBatterAnimatorController
    {
        public void UpdateAnimator(RuntimeAnimatorController animatorController);
        /// <summary>
        /// Receives both the ball's current time and the time of a perfect hit, so an
        /// implementation can pose the batter from how close the two are.
        /// </summary>
        public void UpdateLeaningPreparation(float currentBallTime, float ballPerfectTime);
        public void ResetAnimation();
        /// <summary>
        /// forcedSwingSpeed is 0 when the caller omits it.
        /// </summary>
        public void AnimateShot(BattingAction battingAction, float forcedSwingSpeed = 0f);
        public void AnimateWrongShot(BowlingAction battingAction);
        public void AnimateNoShot(BowlingAction deliveryData);
        public void SelectRandomGameIdle();
        /// <summary>
        /// Takes a tier ID and a flag saying whether to delay the idle animation.
        /// </summary>
        public void SelectMenuIdle(int tierID, bool doAnimationDelay);
        public void DoVictoryAnimation(bool didWin);
    }

    public interface IBatterPhysical : IPhysical
    {
        public IBatterAnimatorController BatterAnimatorController { get; }

        public void StartParticleEffects();
        public void StopParticleEffects();
        /// <summary>
        /// Receives a position and how far the hit was from perfect.
        /// </summary>
        public void SetParticleEffectsValues(Vector3 position, float offsetFromPerfect);

        /// <summary>
        /// The flag chooses between the special and the standard shot trail.
        /// </summary>
        public void ActivateShotTrail(bool isSpecialShot);
    }
}
