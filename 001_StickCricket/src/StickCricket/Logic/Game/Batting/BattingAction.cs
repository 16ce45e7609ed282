/*
 * Describes each batting shot and chooses which one plays. BattingAction holds a shot's strike
 * zone, hit zone, animation ID, and force and accuracy curves. BattingActionHelper searches the
 * game model's AllBatActions by strike zone and falls back to MissAction. The overloads build on
 * each other: the bat-stats one may return the special action, otherwise it defers to the
 * ball-type one, which may swap in a random alternate.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Screens.Game;
using UnityEngine;
using Random = Tech.General.Random;

namespace StickCricket.Logic.Game.Batting
{
    [System.Serializable]
    public class BattingAction
    {
        public BattingStrikeZone StrikeZone;
        public BattingHitZone HittingZone;
        public string TimingID;

        [Header("Animations")]
        public int swingAnimationID;
        /// <summary>
        /// Not serialised, so it must be assigned at runtime before the ball-type overloads run,
        /// since they read its Length.
        /// </summary>
        [System.NonSerialized]
        public BattingAction[] alternateActions;

        [Header("Batting Action Default Stats")]
        public float HitForce;
        public AnimationCurve HitForceTimingCurve;
        public AnimationCurve HitElevationTimingCurve;

        [Space]
        public AnimationCurve HitAccuracyTimingCurve;
        public float MaxAccuracyOffset;

        /// <summary>
        /// An alternate or special action is not used for any ball type listed here.
        /// </summary>
        [Space]
        public BallType[] BannedBallTypes = new BallType[0];


    }

    public static class BattingActionHelper
    {
        /// <summary>
        /// Returns the first action configured for the zone, with no alternates or special action.
        /// </summary>
        public static BattingAction GetBattingAction(GameScreenModel gameModel, BattingStrikeZone strikeZone)
        {
            for (int i = 0; i < gameModel.AllBatActions.Length; i++)
            {
                if (gameModel.AllBatActions[i].StrikeZone == strikeZone)
                {
                    return gameModel.AllBatActions[i];
                }
            }

            return gameModel.MissAction;
        }

        public static BattingAction GetBattingAction(GameScreenModel gameModel, BattingStrikeZone strikeZone, BallType ballType)
        {
            for (int i = 0; i < gameModel.AllBatActions.Length; i++)
            {
                if (gameModel.AllBatActions[i].StrikeZone == strikeZone)
                {
                    var battingAction = gameModel.AllBatActions[i];
                    if (battingAction.alternateActions.Length > 0)
                    {
                        // A first draw decides whether to try an alternate at all. When it does,
                        // an alternate equal to the current special action is skipped and the base
                        // action is used.
                        var randomBypass = Random.NextInt(0, 2);
                        if (randomBypass != 0)
                        {
                            var randomAlt = Random.NextInt(0, battingAction.alternateActions.Length);

                            if (gameModel.CurrentSpecialBatAction != battingAction.alternateActions[randomAlt])
                            {
                                //check if ball is banned
                                for (int j = 0; j < battingAction.alternateActions[randomAlt].BannedBallTypes.Length; j++)
                                {
                                    // A banned alternate is not rerolled; the base action is
                                    // returned instead.
                                    if (battingAction.alternateActions[randomAlt].BannedBallTypes[j] == ballType)
                                        return battingAction;
                                }

                                return battingAction.alternateActions[randomAlt];
                            }
                        }
                    }

                    return battingAction;
                }
            }

            return gameModel.MissAction;
        }

        public static BattingAction GetBattingAction(GameScreenModel gameModel, BattingStrikeZone strikeZone, BallType ballType, Logic.Meta.Data.Bats.BatStatsEntry batStatEntry)
        {
            var canCheckSpecial = true;

            // Any banned ball type in the special action's list rules it out for this ball.
            for (int i = 0; i < gameModel.CurrentSpecialBatAction.BannedBallTypes.Length; i++)
            {
                if (gameModel.CurrentSpecialBatAction.BannedBallTypes[i] == ballType)
                {
                    canCheckSpecial = false;
                }
            }

            if (canCheckSpecial)
            {
                if (strikeZone == gameModel.CurrentSpecialBatAction.StrikeZone)
                {
                    var randomBypass = Random.NextInt(0, 101);

                    // With a SpecialProbability of 30, draws of 30 or less return the special
                    // action.
                    if (randomBypass <= batStatEntry.SpecialProbability)
                    {
                        return gameModel.CurrentSpecialBatAction;
                    }
                }
            }


            return GetBattingAction(gameModel, strikeZone, ballType);
        }

        public static BattingAction GetMissBattingAction(GameScreenModel gameModel, BattingStrikeZone strikeZone)
        {
            // Picks the action of a mirrored zone with left and right swapped. UpperLeft maps to
            // MidRight, and None or any other zone throws. The plain overload is used, so misses
            // never play alternates.
            var targetZone = BattingStrikeZone.None;

            switch (strikeZone)
            {
                case BattingStrikeZone.LowerLeft:
                    targetZone = BattingStrikeZone.LowerRight;
                    break;
                case BattingStrikeZone.LowerRight:
                    targetZone = BattingStrikeZone.LowerLeft;
                    break;
                case BattingStrikeZone.MidLeft:
                    targetZone = BattingStrikeZone.MidRight;
                    break;
                case BattingStrikeZone.MidRight:
                    targetZone = BattingStrikeZone.MidLeft;
                    break;
                case BattingStrikeZone.UpperLeft:
                    targetZone = BattingStrikeZone.MidRight;
                    break;
                default:
                    throw new System.NotImplementedException();
            }

            return GetBattingAction(gameModel, targetZone);

        }
    }
}
