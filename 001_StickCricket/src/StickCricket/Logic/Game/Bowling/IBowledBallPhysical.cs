using StickCricket.Logic.View;

namespace StickCricket.Logic.Game.Bowling
{
    /// <summary>
    /// A physical representation of the ball that is bowled. This will then be hit by the player.
    /// </summary>
    public interface IBowledBallPhysical : IPhysical
    {
        /// <summary>
        /// useSpecial picks the special trail, matching ActivateShotTrail on the batter.
        /// </summary>
        public void SetTrail(bool useSpecial);
    }
}
