/*
 * Declares the bowler's animation contract, where both reset and delivery take an animation ID and
 * pausing is a boolean toggle.
 */
namespace StickCricket.Logic.Game.Bowling
{
    public interface IBowlerAnimatorController
    {
        public void ResetAnimation(int bowlerAnimationID);
        public void AnimateDelivery(int bowlerAnimationID);
        public void ClearTriggers();
        public void BallResultReceived(bool isWicket);
        public void SetAnimatorPaused(bool isPaused);
    }
}
