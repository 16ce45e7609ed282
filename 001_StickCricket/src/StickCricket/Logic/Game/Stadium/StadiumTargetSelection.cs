/*
 * Looks up the scene object for a batting hit zone through the StadiumTargetReferences singleton
 * and returns null when no instance exists, so callers must handle that case.
 */
using StickCricket.Logic.Game.Batting;
using UnityEngine;

namespace StickCricket.Logic.Game.Stadium
{
    public class StadiumTargetSelection
    {
        public StadiumTargetSelection()
        {
        }

        public GameObject GetTargetObjectForHittingZone(BattingHitZone hitZone)
        {
            if (StadiumTargetReferences.Instance != null)
            {
                return StadiumTargetReferences.Instance.GetTargetObjectForHittingZone(hitZone);
            }

            return null;
        }
    }
}
