/*
 * Describes one kind of delivery: its timings, its X and Y curves, which shots can hit it, and the
 * dismissal rules. BowlingActionSelectionData links an action ID to a selection weight, and looks
 * the action up in AllBowlingActions on each read.
 */
using StickCricket.Logic.Generated.Game.Data;
using Tech.General;
using StickCricket.Logic;
using Tech.Networking;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Utility;
using UnityEngine;

namespace StickCricket.Logic.Game.Data
{
    public class BowlingAction : GameDataItem
    {        
        public BowlingAction(int id, string name) : base(id, name)
        {

        }

        public Batting.BattingStrikeZone BattingStrikeZone { get; set; }
        
        public BallType BallType { get; set; }

        public float BallWindowTime { get; set; }
        public float BallBatTime { get; set; }
        public float BallStumpsTime { get; set; }
        public float BallPerfectTime { get; set; }

        /// <summary>
        /// The curve starts with no keys, so a delivery animates as intended only after real keys
        /// are assigned.
        /// </summary>
        public Logic.Utility.AnimationCurve BallYCurve { get; set; } = new Logic.Utility.AnimationCurve(new UnityEngine.Keyframe[] { }, UnityEngine.WrapMode.Default, UnityEngine.WrapMode.Default);

        public Logic.Utility.AnimationCurve BallXLine { get; set; } = new Logic.Utility.AnimationCurve(new UnityEngine.Keyframe[] { }, UnityEngine.WrapMode.Default, UnityEngine.WrapMode.Default);

        public bool CanHitLeft { get; set; }

        public bool CanHitRight { get; set; }

        public bool LeaveShotDismissal { get; set; }

        public bool WrongShotDismissal { get; set; }

        public float BallTravelTime
        {
            get
            {
                // Travel time is always twice the time to the bat. For example, with BallBatTime
                // 0.6 the ball is animated for 1.2 s.
                return BallBatTime * 2.0f;
            }
        }
    }

    public class BowlingActionSelectionData
    {
        public BowlingActionSelectionData()
        {

        }

        public BowlingAction BowlingAction
        {
            get
            {
                // An ID of -1 means no action and gives null. Any other ID is looked up in the
                // table every time this is read.
                return BowlingActionID != -1 ? AllBowlingActions.BowlingActions[BowlingActionID] : null;
            }
        }

        public int BowlingActionID { get; set; }

        public int SelectionOdds { get; set; }
    }

}
