/*
 * Drives the on-field bowler. SetBowler stores the animation ID that Reset and DoRunup pass to the
 * animator controller, so it has to be called before those two for the right bowler to animate.
 * DoRunup starts the delivery animation and returns a timer of fixed length. BowlerBallReleased
 * then hides the ball in the bowler's hand, and Reset shows it again for the next ball. Setup must
 * run first so that the physical object exists.
 */
using Tech.Flow;
using UnityEngine;
using StickCricket.Logic;
using StickCricket.Logic.Meta;

namespace StickCricket.Logic.Game.Bowling
{
    public class CricketGameplayBowler : Service
    {
        public IBowlerPhysical BowlerPhysical { get; private set; }

        /// <summary>
        /// Stays 0 until SetBowler is called, so a Reset or DoRunup before that call uses ID 0.
        /// </summary>
        private int _currentBowlerAnimationID;
        /// <summary>
        /// Length in seconds of the run-up timer returned by DoRunup. It does not depend on which
        /// bowler animation plays.
        /// </summary>
        private const float DefaultBowlerRunUpTime = 3.3333f;
        
        public CricketGameplayBowler(IBowlerPhysical bowlerPhysical) : base("Bowler")
        {
            BowlerPhysical = bowlerPhysical;
        }

        public void Setup()
        {
            BowlerPhysical.Instantiate();
        }

        public void SetBowler(int bowlerAnimationID)
        {
            _currentBowlerAnimationID = bowlerAnimationID;
            Reset();
        }

        public void Reset()
        {
            BowlerPhysical.BowlerAnimatorController.ResetAnimation(_currentBowlerAnimationID);
            // Putting the first child back at zero local position and rotation undoes any offset
            // the last delivery animation left on it.
            BowlerPhysical.GameObject.transform.GetChild(0).localPosition = Vector3.zero;
            BowlerPhysical.GameObject.transform.GetChild(0).localEulerAngles = Vector3.zero;
            BowlerPhysical.SetHeldBallVisible(true);
        }
                
        public Transient DoRunup()
        {
            Timer t = NewTimerInSeconds(DefaultBowlerRunUpTime, "Bowler Timer");
            BowlerPhysical.BowlerAnimatorController.AnimateDelivery(_currentBowlerAnimationID);
            // The first child is zeroed again as the delivery animation starts, so the run-up
            // begins from the object's origin.
            BowlerPhysical.GameObject.transform.GetChild(0).localPosition = Vector3.zero;
            BowlerPhysical.GameObject.transform.GetChild(0).localEulerAngles = Vector3.zero;
            return t;
        }

        public void BowlerBallReleased()
        {
            BowlerPhysical.BowlerAnimatorController.ClearTriggers();
            BowlerPhysical.SetHeldBallVisible(false);
        }

        public void BallResultReceived(bool isWicket)
        {
            BowlerPhysical.BowlerAnimatorController.BallResultReceived(isWicket);
        }

    }
}
