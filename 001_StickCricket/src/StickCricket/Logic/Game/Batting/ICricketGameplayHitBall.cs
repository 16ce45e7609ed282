/*
 * Declares a hit ball's contract: three events report ground, boundary and target contact,
 * alongside reset, stop and trail-gradient controls.
 */
using StickCricket.Logic.View;
using System;
using UnityEngine;
namespace StickCricket.Logic.Game.Batting
{
    public interface ICricketGameplayHitBall : IPhysicsPhysical
    {
        event Action BallHitGround;
        event Action BallHitBoundary;
        event Action BallHitTarget;

        void ResetBall();
        void StopBallMovement();
        void UpdateTrailGradient(Gradient trailGradient);
    }
}
