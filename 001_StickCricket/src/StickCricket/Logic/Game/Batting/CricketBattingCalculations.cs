/*
 * Turns a batter's strike timing into the launch of the struck ball: its direction, its force and
 * its starting point. GetLaunchData scales the raw timing offset by half of the skill-adjusted
 * timing range. It returns zero force when the scaled value falls outside ±1. Otherwise it
 * combines a yaw toward the stadium object for the shot's hitting zone, a lift from the action's
 * elevation curve, and a force from the action's force curve. The starting point is sampled from
 * the delivery's X and Y curves at the moment of bat contact. UnityEngine.Random adds accuracy
 * spread and bonus force, so identical inputs can give different launches.
 */
using System;
using System.Linq;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Game.Stadium;
using StickCricket.Logic.Screens.Game;
using Tech.General;
using UnityEngine;

namespace StickCricket.Logic.Game.Batting
{
    public class CricketBattingCalculations
    {
        /// <summary>
        /// Added to the release z to place the launch point at the bat, along the pitch axis.
        /// </summary>
        private const float DistanceFromCreaseToBat = 16.18f;

        #region public api

        public HitBallLaunchData GetLaunchData(GameScreenModel gameModel, BowlingAction deliveryData, float strikeTimingOffset, BattingAction batAction,
                                               Vector3 batterPos, Vector3 ballReleasePos, int skillDifference = 0)
        {
            // Scaled timing: 0 is perfect timing and ±1 are the edges of the window.
            var timingEval = CalculateTimingEvaluation(gameModel, strikeTimingOffset, skillDifference);

            // Example: a range of 0.4 gives a half-window of 0.2, so an offset of 0.25 scales to
            // 1.25 and gets zero-force data. Its angle and position keep their defaults, and
            // callers skip the launch because hitForce is not above 0.
            if (Mathf.Abs(timingEval) > 1.0f)
            {
                return new HitBallLaunchData()
                {
                    hitForce = 0.0f
                };
            }
            var targetAngle = GetTargetAngleForShot(gameModel, timingEval, batAction, batterPos);

            var curve = batAction.HitElevationTimingCurve;
            var hitAngle = CalculateHitAngleForShot(timingEval, targetAngle,  curve);
            // Takes the raw offset and repeats the same scaling internally instead of reusing
            // timingEval.
            var hitForce = CalculateHitForce(gameModel, strikeTimingOffset, batAction, skillDifference);
            var launchPos = GetHitBallLaunchFromPosition(deliveryData, ballReleasePos);

            return new HitBallLaunchData()
            {
                hitAngle = hitAngle,
                hitForce = hitForce,
                launchFromPos = launchPos,
            };
        }

        /// <summary>
        /// Used for body blows: zero force and a forward direction, so the ball is placed at the
        /// bat-contact point without an impulse.
        /// </summary>
        public HitBallLaunchData GetDropBallLaunchData(BowlingAction deliveryData, Vector3 ballReleasePos)
        {
            return new HitBallLaunchData()
            {
                hitForce = 0.0f,
                hitAngle = Vector3.forward,
                launchFromPos = GetHitBallLaunchFromPosition(deliveryData, ballReleasePos),
            };
        }

        /// <summary>
        /// Base force is the action's force curve at the scaled timing, multiplied by HitForce, and
        /// only when the curve value is positive. The random bonus inside the perfect-timing window
        /// is added whatever the curve gives. Example: a window of 0.1 means strictly between -0.05
        /// and 0.05, so an offset of 0.03 gets the bonus.
        /// </summary>
        public float CalculateHitForce(GameScreenModel gameModel, float strikeOffsetTime, BattingAction batAction, int skillDifference)
        {
            //force for determining be using the curve designed
            float hitForce = 0.0f;
            float startTimingOffset = gameModel.DefaultBatterStats.GetCurrentTimingRange(skillDifference) / 2.0f;
            float easeEvalTime = strikeOffsetTime / startTimingOffset;
            var forceValue = batAction.HitForceTimingCurve.Evaluate(easeEvalTime);

            if (forceValue > 0.0f)
            {
                hitForce = forceValue * batAction.HitForce;
            }

            // add random extra force if baller is close to perfect timing
            float extraForceTimingWindow = gameModel.DefaultBatterStats._TimingWindowForExtraRandomForce / 2.0f;
            if (strikeOffsetTime < extraForceTimingWindow && strikeOffsetTime > -extraForceTimingWindow)
            {
                float extraForce = UnityEngine.Random.Range(gameModel.DefaultBatterStats._ExtraRandomForceRange.x, gameModel.DefaultBatterStats._ExtraRandomForceRange.y);
                hitForce += extraForce;
            }

            return hitForce;
        }

        /// <summary>
        /// x is the X curve's value added to the release x. y is the Y curve's value multiplied by
        /// the release height. z is a fixed distance past the release z.
        /// </summary>
        public Vector3 GetHitBallLaunchFromPosition(BowlingAction deliveryData, Vector3 ballReleasePosition)
        {
            Vector3 launchPos = Vector3.zero;

            //x
            var xPos = deliveryData.BallXLine;

            var xCurve = xPos.ToUnityAnimationCurve();
            // Fraction of the flight at bat contact. Example: a contact time of 0.6 with a travel
            // time of 0.8 samples both curves at 0.75.
            float timeEval = deliveryData.BallBatTime / deliveryData.BallTravelTime;
            float xSpot = xCurve.Evaluate(timeEval);
            launchPos.x = xSpot + ballReleasePosition.x;

            //y
            var yCurve = deliveryData.BallYCurve.ToUnityAnimationCurve();
            float ySpot = yCurve.Evaluate(timeEval);
            launchPos.y = ySpot * ballReleasePosition.y;

            //z
            launchPos.z = ballReleasePosition.z + DistanceFromCreaseToBat;

            return launchPos;
        }

        /// <summary>
        /// Rotates +z by targetAngle degrees about the vertical axis, adds the elevation to y, then
        /// normalizes. Example: angle 0 and elevation 1 give (0,1,1), which normalizes to about
        /// (0,0.707,0.707), a 45° climb straight ahead.
        /// </summary>
        public Vector3 CalculateHitAngleForShot(float timingEval, float targetAngle, AnimationCurve elevationCurve)
        {
            float elevation = elevationCurve.Evaluate(timingEval);

            Vector3 angleTowardsStadium = new Vector3(0, 0, 1);
            angleTowardsStadium = Quaternion.Euler(0, targetAngle, 0) * angleTowardsStadium;
            Vector3 hitAngle = new Vector3(0, elevation, 0) + angleTowardsStadium;
            hitAngle.Normalize();
            Log.Info("Hit angle calculated as " + angleTowardsStadium + " from target angle " + targetAngle + " for strike zone ");
            Log.Info("Rotated vector " + hitAngle + " with elevation at " + elevation);
            return hitAngle;
        }
        public float CalculateTimingEvaluation(GameScreenModel gameModel, float strikeTimingOffset, int skillDifference)
        {
            float startTimingOffset = gameModel.DefaultBatterStats.GetCurrentTimingRange(skillDifference) / 2.0f;
            float easeEvalTime = strikeTimingOffset / startTimingOffset;

            Log.Info("Calculated " + easeEvalTime + " where hit timing offset is " + strikeTimingOffset);
            return easeEvalTime;
        }

        /// <summary>
        /// Aims at the stadium object for the action's hitting zone, using a new
        /// StadiumTargetSelection on each call. It adds a uniform random offset within
        /// ±MaxAccuracyOffset degrees. When no object is found for the zone, it logs an error and
        /// aims at the straight-drive zone instead.
        /// </summary>
        public float GetTargetAngleForShot(GameScreenModel gameModel, float timingEval, BattingAction batAction, Vector3 batterPos)
        {
            float targetAngle = 0.0f;

            StadiumTargetSelection curStadiumTargetSelection = new StadiumTargetSelection();
            GameObject targetObj = curStadiumTargetSelection.GetTargetObjectForHittingZone(batAction.HittingZone);

            if (targetObj != null)
            {
                float hitAngleForShot = GetHitAngleTargetForShot(batterPos, targetObj.transform.position);
                float curMaxOffsetAngle = batAction.MaxAccuracyOffset;
                float randomOffsetAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
                randomOffsetAngle *= curMaxOffsetAngle;





                targetAngle = hitAngleForShot + randomOffsetAngle;

                Log.Info("Target angle " + targetAngle);
            }
            else
            {
                Log.Error("There should be stadium data set");
                targetObj = curStadiumTargetSelection.GetTargetObjectForHittingZone(BattingHitZone.Zone_1_StraightDrive);

                float hitAngleForShot = GetHitAngleTargetForShot(batterPos, targetObj.transform.position);
                float curMaxOffsetAngle = batAction.MaxAccuracyOffset;
                float randomOffsetAngle = UnityEngine.Random.Range(-1.0f, 1.0f);
                randomOffsetAngle *= curMaxOffsetAngle;


                targetAngle = hitAngleForShot + randomOffsetAngle;

                Log.Info("Target angle " + targetAngle);
            }


            return targetAngle;
        }

        #endregion

        /// <summary>
        /// Vector3.Angle is unsigned (0–180°), so the sign is made negative when the target lies at
        /// smaller x than the batter. Example: batter (0,0,0) and target (-10,0,10) give 45°, which
        /// becomes -45°.
        /// </summary>
        public float GetHitAngleTargetForShot(Vector3 batterPos, Vector3 targetPos)
        {
            Log.Info("GameObject at " + targetPos);
            
            float angleTarget = 0.0f;

            Vector3 direction = targetPos - batterPos;
            // Flattened to the ground plane so target height does not change the yaw.
            direction.y = 0.0f;
            float length = direction.magnitude;
            direction = direction / length;

            angleTarget = Vector3.Angle(Vector3.forward, direction);

            if (batterPos.x > targetPos.x)
            {
                angleTarget = -angleTarget;
            }

            Log.Info("Target Angle at  " + angleTarget);

            return angleTarget;
        }
    }
}
