/*
 * Inspector-configured batting timing data; GetCurrentTimingRange returns the timing range of the
 * entry whose skill difference is nearest the given one.
 */
using UnityEngine;

namespace StickCricket.Logic.Game.Batting
{
    [System.Serializable]
    public struct BatterStats
    {
        [Header("Timing window")]
        public BattingSkillToTiming[] AllSkillTimings;

        [Space]
        public float _TimingWindowForExtraRandomForce;
        public Vector2 _ExtraRandomForceRange;

        /// <summary>
        /// An exact match returns at once; otherwise ties keep the earlier entry. With entries -2,
        /// 0 and 2 and a difference of 1, the entry for 0 wins. AllSkillTimings must not be empty.
        /// </summary>
        public float GetCurrentTimingRange(int skillDifference)
        {
            var closestIndex = 0;
            for (int i = 0; i < AllSkillTimings.Length; i++)
            {
                if (AllSkillTimings[i].SkillDiferenceFromBatting == skillDifference)
                    return AllSkillTimings[i].TotalTimingRange;

                if (Mathf.Abs(AllSkillTimings[closestIndex].SkillDiferenceFromBatting - skillDifference) > Mathf.Abs(AllSkillTimings[i].SkillDiferenceFromBatting - skillDifference))
                {
                    closestIndex = i;
                }
            }

            return AllSkillTimings[closestIndex].TotalTimingRange;
        }
    }
}
