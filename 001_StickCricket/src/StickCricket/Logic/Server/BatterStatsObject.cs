using StickCricket.Logic.Game.Batting;
using UnityEngine;

namespace StickCricket.Logic.Server
{
    /// <summary>
    /// Asset holding the batter's timing stats.
    /// </summary>
    public class BatterStatsObject : ScriptableObject
    {
        public BatterStats Data;

        public BatterStats GetData()
        {
            return Data;
        }
    }
}
