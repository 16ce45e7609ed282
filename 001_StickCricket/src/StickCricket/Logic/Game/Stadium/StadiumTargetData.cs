/*
 * Serializable pairing of a batting hit zone with the scene object that marks its target.
 */
using StickCricket.Logic.Game.Batting;
using System;
using UnityEngine;

namespace StickCricket.Logic.Game.Stadium
{
    [Serializable]
    public class StadiumTargetData
    {
        public BattingHitZone targetHitZone;
        public GameObject targetObjRef;
    }
}
