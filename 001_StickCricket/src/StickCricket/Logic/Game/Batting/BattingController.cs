/*
 * Declares uint-backed strike-zone and hit-zone enums, each with None at 0, plus the launch data
 * for a hit ball: start position, angle vector and force.
 */
using System;

using UnityEngine;

namespace StickCricket.Logic.Game.Batting
{
    [Serializable]
    public enum BattingStrikeZone : uint
    {
        None = 0,
        LowerLeft = 1,
        LowerRight = 2,
        MidLeft = 3,
        MidRight = 4,
        UpperLeft = 5
    }

    [Serializable]
    public enum BattingHitZone : uint
    {
        None = 0,
        Zone_1_StraightDrive = 1,
        Zone_2_OffDrive = 2,
        Zone_3_PullShot = 3,
        Zone_4_CutShot = 4,
        Zone_5_HookShot = 5,
        Zone_6_RampShot = 6
    }

    /// <summary>
    /// As a struct its default holds zero vectors and zero force, and each copy is independent.
    /// </summary>
    public struct HitBallLaunchData
    {
        public Vector3 launchFromPos;
        public Vector3 hitAngle;
        public float hitForce;
    }
}
