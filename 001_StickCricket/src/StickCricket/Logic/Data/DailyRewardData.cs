/*
 * Daily reward state, where ResetTime starts at the local creation time and CurrentWatches starts
 * at zero.
 */
using System;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    public class DailyRewardData
    { 
        public bool HasCollectedFreeReward;
        public DateTime ResetTime = System.DateTime.Now;
        public int CurrentWatches = 0;
        
    }
}
