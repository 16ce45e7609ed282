/*
 * Wraps the physical struck ball. It places the ball and gives it an impulse on launch, and turns
 * the ball's trigger callbacks into boundary scores and ground events. Setup instantiates the ball
 * and subscribes to its boundary, ground and target callbacks. It then applies the local player's
 * trail gradient and resets. ResetBall turns trigger detection back on for the next delivery, and
 * ignoreTriggersAfterRoundEnd turns it off. The score depends on trigger order: touching ground
 * before the boundary gives a Four, reaching the boundary first gives a Six.
 */
using System;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.Screens.Game;
using Tech.Flow;
using Tech.General;
using UnityEngine;

using StickCricket.Logic.View;
using StickCricket.Logic.Game.Scoring;

namespace StickCricket.Logic.Game.Batting
{
    public class CricketGameplayHitBall : Service
    {
        /// <summary>
        /// Public delegate fields, invoked with ?. so they may be left unassigned.
        /// </summary>
        public Action<ScoreType> boundaryTriggered;
        public Action<Vector3> groundTriggered;

        private readonly ICricketGameplayHitBall HitBallPhysical;
        /// <summary>
        /// Fixed point that GetDistanceTravelled measures from; the distance runs to the ball
        /// object's first child.
        /// </summary>
        private Vector3 vectorToCalculateDistanceFrom = new Vector3(0, 0.5f, 11.44f);

        private bool _doDetectBallTriggers = false;
        private bool _ballHitGround = false;
        private bool _ballHitBoundary = false;
        private ScoreType _scoreTriggerHitValue;

        /// <summary>
        /// Set only by LaunchBall with positive force. A body-blow drop does not set it, so its
        /// distance reads as zero.
        /// </summary>
        private bool _hasHitBall = false;
        public Transform HitBallTransform
        {
            get { return HitBallPhysical.GameObject.transform; }
        }

        public CricketGameplayHitBall(ICricketGameplayHitBall physical) : base("Hit Ball")
        {
            HitBallPhysical = physical;
        }

        public bool HasHitBall
        {
            get
            {
                return _hasHitBall;
            }
        }

        public void Setup(int localPlayerID)
        {
            HitBallPhysical.Instantiate();

            //Hookup
            HitBallPhysical.BallHitBoundary += BoundaryTriggerHit;
            HitBallPhysical.BallHitGround += GroundTriggerHit;
            HitBallPhysical.BallHitTarget += targetTriggerHit;

            var playerID = localPlayerID;

            var playerDataModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
            // The local player ID indexes the player identity whose trail gradient the ball uses.
            var playerIdentity = playerDataModel.AllPlayerIdentitiesData.GetPlayerIdentityForIndex(playerID);

            HitBallPhysical.UpdateTrailGradient(playerIdentity.ballTrailGradient);

            ResetBall();
        }

        public void ResetBall()
        {
            HitBallPhysical.ResetBall();

            _hasHitBall = false;
            _doDetectBallTriggers = true;
            _ballHitGround = false;
            _ballHitBoundary = false;
            _scoreTriggerHitValue = ScoreType.None;
        }

        /// <summary>
        /// Non-positive force is ignored entirely: the ball is neither moved nor activated.
        /// </summary>
        public void LaunchBall(HitBallLaunchData launchData)
        {
            if (launchData.hitForce > 0.0f)
            {
                HitBallPhysical.WorldPosition = launchData.launchFromPos;
                HitBallPhysical.GameObject.SetActive(true);

                Log.Info("Launch ball with angle " + launchData.hitAngle + " and force " + launchData.hitForce);
                HitBallPhysical.AddForce(launchData.hitAngle * launchData.hitForce, ForceMode.Impulse);
                _hasHitBall = true;
            }
        }

        public ScoreType GetTriggerHitValues()
        {
            return _scoreTriggerHitValue;
        }

        public float GetDistanceTravelled()
        {
            var dist = UnityEngine.Vector3.Distance(vectorToCalculateDistanceFrom, HitBallPhysical.GameObject.transform.GetChild(0).position);

            if (_hasHitBall == false)
            {
                dist = 0.0f;
            }

            return dist;
        }

        /// <summary>
        /// Every ground contact while detecting marks the ball as grounded. groundTriggered fires
        /// only for the first ground contact after the boundary was crossed.
        /// </summary>
        private void GroundTriggerHit()
        {
            if (_doDetectBallTriggers)
            {
                if (_ballHitBoundary && !_ballHitGround)
                {
                    groundTriggered?.Invoke(HitBallTransform.position);
                }
                _ballHitGround = true;
            }
        }
        /// <summary>
        /// Only the first boundary crossing per delivery scores. Example: bounce, then boundary
        /// gives Four. Boundary, then a later ground contact gives Six, followed by groundTriggered
        /// with the landing position.
        /// </summary>
        private void BoundaryTriggerHit()
        {
            if (_doDetectBallTriggers && !_ballHitBoundary)
            {
                if (_ballHitGround)
                {
                    _scoreTriggerHitValue = ScoreType.Four;
                }
                else
                {
                    _scoreTriggerHitValue = ScoreType.Six;
                }

                _ballHitBoundary = true;
                boundaryTriggered?.Invoke(_scoreTriggerHitValue);
            }
        }

        private void targetTriggerHit()
        {
            Log.Info("target hit!");
        }

        /// <summary>
        /// Unlike LaunchBall there is no force check and HasHitBall stays false. Zero-force drop
        /// data places the ball without an impulse.
        /// </summary>
        public void DropBallFromBodyBlow(HitBallLaunchData launchData)
        {
            HitBallPhysical.WorldPosition = launchData.launchFromPos;
            HitBallPhysical.GameObject.SetActive(true);

            Log.Info("Launch ball with angle " + launchData.hitAngle + " and force " + launchData.hitForce);
            HitBallPhysical.AddForce(launchData.hitAngle * launchData.hitForce, ForceMode.Impulse);
        }

        /// <summary>
        /// Triggers stay ignored until ResetBall turns detection back on.
        /// </summary>
        public void ignoreTriggersAfterRoundEnd()
        {
            _doDetectBallTriggers = false;
            HitBallPhysical.StopBallMovement();
        }
    }
}
