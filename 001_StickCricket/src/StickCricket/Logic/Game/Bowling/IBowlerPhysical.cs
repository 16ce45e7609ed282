using StickCricket.Logic.View;

namespace StickCricket.Logic.Game.Bowling
{
    /// <summary>
    /// A physical representation of the bowler, and holds all animations needed by the bowler, and
    /// the logic around the bowled ball.
    /// </summary>
    public interface IBowlerPhysical : IPhysical
    {
        public IBowlerAnimatorController BowlerAnimatorController { get; }

        /// <summary>
        /// Hides the ball in the bowler's hand once the bowled ball object takes over, so two balls
        /// are never on show together.
        /// </summary>
        public void SetHeldBallVisible(bool isVisible);
    }
}
