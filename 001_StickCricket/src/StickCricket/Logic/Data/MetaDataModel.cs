/*
 * Holds game-wide progress that is saved with the player: daily reward watch state, the keys of
 * unlocked stadiums and a stars total per stadium. Values are written and read by position with
 * empty keys, so Serialise and Deserialise must keep the same field order, and the stadium fields
 * are only read from version 2 saves. WasStadiumUnlocked compares the trophy consumable against
 * each stadium's threshold. The victory and loss methods keep a stadium's total between zero and
 * its MaxTrophies and save player data after each change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Firebase.Analytics;
using StickCricket.Logic.Core;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.Logic.Utility.Analytics;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    /// <summary>
    /// Data model for all non user specific data that can be saved / loaded - StickCricket.
    /// </summary>
    public class MetaDataModel : BaseDataModel
    {
        public DailyRewardData DailyRewardsData;
        public List<uint> StadiumsUnlocked;

        public int[] StadiumEarnedStars { get; private set; }

        public MetaDataModel()
        {
            DailyRewardsData = new DailyRewardData();
            StadiumsUnlocked = new List<uint>();
            // Sized from the stadium table at construction and indexed by stadium.ID, so every ID
            // must be below this length. Deserialise reads exactly this many values, so the saved
            // stadium count has to match the current table.
            StadiumEarnedStars = new int[MetaData.Instance.StadiumData.Count];
            // Stadium key 0 starts unlocked; a version 2 load clears this list and rebuilds it
            // from the save.
            StadiumsUnlocked.Add(0);
        }

        public override int Version
        {
            get { return 2; }
        }

        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);

            serialiser.WriteInt(DailyRewardsData.CurrentWatches, string.Empty);
            // The reset time is saved as text in the culture-independent round-trip format; older
            // saves in the current culture's format are still read back with DateTime.Parse.
            serialiser.WriteString(DailyRewardsData.ResetTime.ToString("o", CultureInfo.InvariantCulture), string.Empty);
            serialiser.WriteBool(DailyRewardsData.HasCollectedFreeReward, string.Empty);

            // The count prefix tells Deserialise how many keys to read; the stars array that
            // follows has no prefix.
            serialiser.WriteInt(StadiumsUnlocked.Count, string.Empty);

            foreach (uint stadium in StadiumsUnlocked)
            {
                serialiser.WriteUInt(stadium, string.Empty);
            }

            foreach (var t in StadiumEarnedStars)
            {
                serialiser.WriteInt(t, string.Empty);
            }
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);

            DailyRewardsData.CurrentWatches = deserialiser.ReadInt(string.Empty);
            string resetTime = deserialiser.ReadString(string.Empty);
            DateTime parsedResetTime;
            // Round-trip text is parsed with RoundtripKind, which keeps the DateTime Kind.
            // Anything else goes to DateTime.Parse with the current culture, which throws if that
            // also fails.
            DailyRewardsData.ResetTime = DateTime.TryParseExact(resetTime, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsedResetTime)
                ? parsedResetTime
                : DateTime.Parse(resetTime);
            DailyRewardsData.HasCollectedFreeReward = deserialiser.ReadBool(string.Empty);

            // Version 1 saves end here, leaving the constructor defaults of stadium 0 unlocked and
            // zero stars.
            if (DeserialisedVersion >= 2)
            {
                StadiumsUnlocked.Clear();
                int amountOfStadiums = deserialiser.ReadInt(string.Empty);
                for (int i = 0; i < amountOfStadiums; i++)
                {
                    StadiumsUnlocked.Add(deserialiser.ReadUInt(string.Empty));
                }

                for (var i = 0; i < StadiumEarnedStars.Length; i++)
                {
                    StadiumEarnedStars[i] = deserialiser.ReadInt(string.Empty);
                }
            }
        }

        /// <summary>
        /// Unlocks, logs and saves each stadium whose TrophyUnlock is at or below the current
        /// trophy amount and whose key is not yet listed. Nothing is removed, so a later drop in
        /// trophies keeps earlier unlocks.
        /// </summary>
        public void WasStadiumUnlocked()
        {
            Dictionary<uint, Stadium> stadiums = MetaData.Instance.StadiumData;
            foreach (var stadium in stadiums)
            {
                long totalTrophies = Globals.ConsumablesManager.GetConsumableAmount(ConsumableType.Trophies);
                if (stadium.Value.TrophyUnlock <= totalTrophies)
                {
                    if (!StadiumsUnlocked.Contains(stadium.Key))
                    {
                        StadiumsUnlocked.Add(stadium.Key);
                        AnalyticsUtility.LogStadiumUnlocked(stadium.Value.Name);
                        Globals.PlayerData.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the stadium's win trophies plus trophiesSpent, capped at MaxTrophies, and returns
        /// the capped gain minus trophiesSpent. Example: win 10, spent 5, current 90 and max 100
        /// give 15 to add; 105 is 5 too many, so 10 is stored and 5 is returned. At a full 100 it
        /// stores 0 and returns -5.
        /// </summary>
        public int AddVictoryTrophiesForStadium(Stadium stadium, int trophiesSpent)
        {
            var trophiesToAdd = stadium.TrophiesWin + trophiesSpent;
            var currentTrophies = StadiumEarnedStars[stadium.ID];
            var added = currentTrophies + trophiesToAdd;

            int actualTrophiesAdded;

            if (added > stadium.MaxTrophies)
            {
                var amountTooMany = added - (int)stadium.MaxTrophies;
                actualTrophiesAdded = trophiesToAdd - amountTooMany;
            }
            else
            {
                actualTrophiesAdded = trophiesToAdd;
            }

            StadiumEarnedStars[stadium.ID] += actualTrophiesAdded;
            Globals.PlayerData.Save();

            return actualTrophiesAdded - trophiesSpent;
        }

        /// <summary>
        /// Subtracts TrophiesLoss, not going below zero, and returns what was actually removed:
        /// current 3 with a loss of 5 stores 0 and returns 3.
        /// </summary>
        public int RemoveLossTrophiesForStadium(Stadium stadium)
        {
            var currentTrophies = StadiumEarnedStars[stadium.ID];

            var trophies = currentTrophies;
            trophies -= stadium.TrophiesLoss;

            if (trophies < 0)
            {
                trophies = 0;
            }

            StadiumEarnedStars[stadium.ID] = trophies;
            Globals.PlayerData.Save();

            return currentTrophies - trophies;
        }

        /// <summary>
        /// Adds with no cap and no save, so the change only persists after a later save.
        /// </summary>
        public void ReplaceTrophiesSpent(int stadiumID, int amount)
        {
            StadiumEarnedStars[stadiumID] += amount;
        }
    }
}
