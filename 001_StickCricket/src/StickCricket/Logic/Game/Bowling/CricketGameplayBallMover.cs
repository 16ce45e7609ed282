/*
 * Animates a bowled ball along the curves of a delivery. BowlBall resets the ball and starts a
 * timer that lasts the delivery's travel time. Each tick of that timer runs moveBall, which works
 * out the position from the elapsed time and moves a shadow child under the ball. The timer's
 * Deleted event hides the ball and lowers _isBallMoving. Setup must run before any other call,
 * because every later call uses the physical object that Setup creates.
 */
using StickCricket.Logic;
using StickCricket.Logic.Game.Bowling;
using StickCricket.Logic.Game.Camera;
using StickCricket.Logic.Game.Data;
using Tech.Flow;
using UnityEngine;

namespace StickCricket.Logic.Game.Bowling
{
    public class CricketGameplayBallMover : Service
    {
        
        private bool _isBallMoving = false;
        public bool IsBallMoving
        {
            get
            {
                return _isBallMoving;
            }
        }
        /// <summary>
        /// Origin of every delivery: moveBall adds its X and Z to the curve and distance values,
        /// and multiplies the Y curve by its Y.
        /// </summary>
        public readonly Vector3 StartPos = new Vector3(-0.3f, 2.25f, 2.44f);
        private readonly IBowledBallPhysical BallPhysical;
        /// <summary>
        /// Distance along Z the ball covers in BallBatTime. The ball keeps moving at the same speed
        /// until the travel time ends.
        /// </summary>
        private const float BallDistanceToBat = 16.18f;
        public CricketGameplayBallMover(IBowledBallPhysical ballPhysical) : base("Ball Mover")
        {
            BallPhysical = ballPhysical;
        }
        
        public void Setup()
        {
            BallPhysical.Instantiate();
        }
        
        public void Reset()
        {
            // Hiding the ball and clearing its trail stops a new delivery from drawing a streak
            // from where the last one ended. A TrailRenderer must exist on the ball or one of its
            // children.
            BallPhysical.WorldPosition = StartPos;
            BallPhysical.SetActive(false);
            BallPhysical.GameObject.GetComponentInChildren<TrailRenderer>().Clear();
        }

        public Timer BowlBall(BowlingAction deliveryData, StickCricket.Logic.Meta.Data.Bowlers.Bowler bowlerData)
        {
            // The trail is switched on only for deliveries that count as special for this bowler,
            // and is switched off otherwise so it does not carry over from the previous ball.
            if(StickCricket.Logic.Game.BowlerSelection.DeliveryCalculator.IsActionSpecialDeliveryForBowler(bowlerData, deliveryData))
            {
                BallPhysical.SetTrail(true);
            }
            else
            {
                BallPhysical.SetTrail(false);
            }
            return BowlBall(deliveryData);
        }

        public Timer BowlBall(BowlingAction deliveryData)
        {
            Reset();
            // BallTravelTime is twice BallBatTime, so the ball flies on past the bat for as long
            // again as it took to reach it.
            Timer ballTimer = NewTimerInSeconds(deliveryData.BallTravelTime, "Ball Timer");
            ballTimer.Tick += () => moveBall(deliveryData, ballTimer.ElapsedTimeInSeconds);
            ballTimer.Deleted += (t) => endBallMovement();
            BallPhysical.SetActive(true);
            // Raised here and lowered only by hideBallMover, which lets endBallMovement run its
            // hide step just once per delivery.
            _isBallMoving = true;
            ballTimer.Update();
            return ballTimer;
        }

        private void moveBall(BowlingAction deliveryData, float elapsedTimeInSeconds)
        {
            Vector3 ballPos = Vector3.zero;
            // Both curves are sampled at normalised time, from 0 at release to 1 at the end of
            // travel. X is an offset added to StartPos.x, while Y is a factor applied to
            // StartPos.y.
            float ballX = deliveryData.BallXLine.ToUnityAnimationCurve().Evaluate(elapsedTimeInSeconds / deliveryData.BallTravelTime) + StartPos.x;
            float ballY = deliveryData.BallYCurve.ToUnityAnimationCurve().Evaluate(elapsedTimeInSeconds / deliveryData.BallTravelTime) * StartPos.y;
            ballPos.x = ballX;
            ballPos.y = ballY;
            // Z moves linearly. For example, with BallBatTime 0.5 s and elapsed time 0.25 s, z =
            // 0.5 × 16.18 + 2.44 = 10.53. At 0.5 s it reaches 18.62, and at the end of travel (1
            // s) it reaches 34.80.
            float ballZ = elapsedTimeInSeconds / deliveryData.BallBatTime * BallDistanceToBat + StartPos.z;
            ballPos.z = ballZ;
            BallPhysical.WorldPosition = ballPos;
            updateShadowChild(ballPos);
        }

        private void endBallMovement()
        {
            if(_isBallMoving)
            {
                hideBallMover();
            }
        }

        private void hideBallMover()
        {
            _isBallMoving = false;
            BallPhysical.SetActive(false);
        }

        private void updateShadowChild(Vector3 ballPos)
        {
            // The first child is treated as the shadow: it follows the ball's X and Z but stays
            // just above the ground at Y 0.05.
            Vector3 shadowPos = new Vector3(ballPos.x, 0.05f, ballPos.z);
            BallPhysical.GameObject.transform.GetChild(0).position = shadowPos;
        }

        
    }
}
