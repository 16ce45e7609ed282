/*
 * Maps a batting hit zone to its stadium target object through a static Instance set in Awake.
 */
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Stadium;
using UnityEngine;

public class StadiumTargetReferences : MonoBehaviour
{
    public StadiumTargetData[] allStadiumTargets;
    
    public static StadiumTargetReferences Instance;
    
    void Awake()
    {
        Instance = this;
    }

    public GameObject GetTargetObjectForHittingZone(BattingHitZone hitZone)
    {
        // A linear search that returns the first entry with a matching zone; later duplicates are
        // ignored, and no match returns null.
        for (int i = 0; i < allStadiumTargets.Length; i++)
        {
            if (allStadiumTargets[i].targetHitZone == hitZone)
            {
                return allStadiumTargets[i].targetObjRef;
            }
        }

        return null;
    }
    
}
