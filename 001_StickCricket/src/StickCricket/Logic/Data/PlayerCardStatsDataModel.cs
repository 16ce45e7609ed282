/*
 * Keeps per-card statistics for the cards in the player's deck: four bowlers, each with a rolling
 * history of its last ten over scores, and one bat. The model is seeded from PlayerDataModel's
 * CardDeck when constructed, so that model must already be reachable through Globals.PlayerData.
 * Only the bowler list is saved. PlayerBats is never written or read, so it always holds the bat
 * seeded at construction.
 */
using System.Collections.Generic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Meta.Data.Stadiums;
using PriveZa.Data;
using Tech.General;

namespace StickCricket.Logic.Data
{
    /// <summary>
    /// Wraps a bat ID; BowlerData looks the Bat up in MetaData.Instance.Bats on each access.
    /// </summary>
    public class PlayerBatData
    {
        public uint BatDataID;

        public PlayerBatData(uint id)
        {
            BatDataID = id;
        }

        public Bat BowlerData
        {
            get { return MetaData.Instance.Bats[BatDataID]; }
        }

        public void Serialise(ISerialiser serialiser)
        {
            serialiser.WriteUInt(BatDataID, string.Empty);
        }

        public void Deserialise(IDeserialiser deserialiser)
        {
            BatDataID = deserialiser.ReadUInt(string.Empty);
        }
    }

    /// <summary>
    /// A bowler card ID together with its recent over scores, newest last.
    /// </summary>
    public class PlayerBowlersData
    {
        public uint BowlerDataID;
        public List<int> BowlerOverHistory = new List<int>();

        public PlayerBowlersData(uint id)
        {
            BowlerDataID = id;
            BowlerOverHistory = new List<int>();
        }

        public Bowler BowlerData
        {
            get { return MetaData.Instance.Bowlers[BowlerDataID]; }
        }

        public void Serialise(ISerialiser serialiser)
        {
            serialiser.WriteUInt(BowlerDataID, string.Empty);

            // The count prefix lets Deserialise read the matching number of scores.
            serialiser.WriteInt(BowlerOverHistory.Count, string.Empty);
            for (int i = 0; i < BowlerOverHistory.Count; i++)
            {
                serialiser.WriteInt(BowlerOverHistory[i], string.Empty);
            }
        }

        public void Deserialise(IDeserialiser deserialiser)
        {
            BowlerDataID = deserialiser.ReadUInt(string.Empty);

            // Cleared first so that loading into an existing instance replaces the history rather
            // than appending to it.
            BowlerOverHistory.Clear();
            int count = deserialiser.ReadInt(string.Empty);
            for (int i = 0; i < count; i++)
            {
                BowlerOverHistory.Add(deserialiser.ReadInt(string.Empty));
            }
        }

        /// <summary>
        /// Keeps at most ten scores: the eleventh add removes the oldest one at index 0.
        /// </summary>
        public void AddLastOverToScore(int overScore)
        {
            BowlerOverHistory.Add(overScore);

            if (BowlerOverHistory.Count > 10)
            {
                BowlerOverHistory.RemoveAt(0);
            }
        }

        /// <summary>
        /// Float mean of the stored over scores: 6, 12 and 3 give 21 / 3 = 7.0. An empty history
        /// gives 0.
        /// </summary>
        public float GetAverageRunRate()
        {
            if (BowlerOverHistory.Count > 0)
            {
                float totalRuns = 0;
                for (int i = 0; i < BowlerOverHistory.Count; i++)
                {
                    totalRuns += BowlerOverHistory[i];
                }

                float avg = totalRuns / BowlerOverHistory.Count;
                return avg;
            }

            return 0;
        }

        /// <summary>
        /// Newest score, or 0 when the history is empty, which looks the same as a real 0-run over.
        /// </summary>
        public int GetLastOverScore()
        {
            if (BowlerOverHistory.Count > 0)
            {
                return BowlerOverHistory[BowlerOverHistory.Count - 1];
            }

            return 0;
        }

    }

    public class PlayerCardStatsDataModel : BaseDataModel
    {
        public List<PlayerBowlersData> PlayerBowlers = new List<PlayerBowlersData>();
        public List<PlayerBatData> PlayerBats = new List<PlayerBatData>();

        public PlayerCardStatsDataModel()
        {
            // Requires at least four bowler IDs in the deck; indices 0 to 3 become the tracked
            // bowlers.
            var deck = Globals.PlayerData.GetDataModel<PlayerDataModel>().CardDeck;

            var bowler1 = new PlayerBowlersData(deck.BowlerDeckCardIDs[0]);
            var bowler2 = new PlayerBowlersData(deck.BowlerDeckCardIDs[1]);
            var bowler3 = new PlayerBowlersData(deck.BowlerDeckCardIDs[2]);
            var bowler4 = new PlayerBowlersData(deck.BowlerDeckCardIDs[3]);
            PlayerBowlers.Add(bowler1);
            PlayerBowlers.Add(bowler2);
            PlayerBowlers.Add(bowler3);
            PlayerBowlers.Add(bowler4);

            var bat = new PlayerBatData(deck.BatDeckCardID);
            PlayerBats.Add(bat);
        }

        public override int Version
        {
            get { return 1; }
        }

        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);

            // Writes only the bowlers, each with its own ID and history.
            serialiser.WriteInt(PlayerBowlers.Count, string.Empty);
            for (int i = 0; i < PlayerBowlers.Count; i++)
            {
                PlayerBowlers[i].Serialise(serialiser);
            }
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);

            // Drops the constructor's deck bowlers and rebuilds the list from the save; each
            // entry's Deserialise overwrites the placeholder ID 0.
            PlayerBowlers.Clear();
            int playerBowlerCount = deserialiser.ReadInt(string.Empty);

            for (int i = 0; i < playerBowlerCount; i++)
            {
                var data = new PlayerBowlersData(0);
                data.Deserialise(deserialiser);

                PlayerBowlers.Add(data);
            }
        }

        /// <summary>
        /// Returns the first bowler with that ID or null, so callers must check for null.
        /// </summary>
        public PlayerBowlersData GetBowlerDataForID(uint bowlerID)
        {
            for (int i = 0; i < PlayerBowlers.Count; i++)
            {
                if (PlayerBowlers[i].BowlerDataID == bowlerID)
                {
                    return PlayerBowlers[i];
                }
            }

            return null;
        }

        public PlayerBatData GetBatDataForID(uint batID)
        {
            for (int i = 0; i < PlayerBats.Count; i++)
            {
                if (PlayerBats[i].BatDataID == batID)
                {
                    return PlayerBats[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Appends to every entry with a matching ID, and saves even when none matched.
        /// </summary>
        public void AddLastOverScoreToBowler(uint bowlerID, int overScore)
        {
            Log.Info($"Update last score over of bowler {bowlerID} to {overScore}");
            for (int i = 0; i < PlayerBowlers.Count; i++)
            {
                if (PlayerBowlers[i].BowlerDataID == bowlerID)
                {
                    PlayerBowlers[i].AddLastOverToScore(overScore);
                }
            }

            Globals.PlayerData.Save();
        }
    }
}
