/*
 * Keeps lifetime match statistics: totals, streaks, bests and a win percentage. HandleData folds
 * one match's StatsTrackingData into these values, reads the current trophy count from the
 * consumables manager, and saves all player data. Serialise and Deserialise use empty keys, so
 * their field orders must stay identical.
 */
using PriveZa.Data;
using StickCricket.Logic.Core;
using StickCricket.Logic.Consumables;
using Tech.General;

namespace StickCricket.Logic.Data
{
	public class StatsTrackingDataModel : BaseDataModel
	{
		public override int Version
		{ 
			get { return 1; } 
		}

		public int TotalWinnings { get; private set; }

		public int TotalMatches { get; private set; }

		public int TotalWins { get; private set; }

		public float WinPerentage { get; private set; }

		public int CurrentWinStreak { get; private set; }

		public int LongestWinStreak { get; private set; }

		public int TotalSixes { get; private set; }

		public int HighestMatchScore { get; private set; }

		public int MostOversPlayedInSingleGame { get; private set; }

		public int TotalBallsFaced { get; private set; }

		public int TotalRuns { get; private set; }

		public int TotalWickets { get; private set; }

		public int TotalFours { get; private set; }

		public int BestTrophyCount { get; private set; }

		public StatsTrackingDataModel () : base() {}

		/// <summary>
		/// This write order must match the read order in Deserialise exactly.
		/// </summary>
		public override void Serialise (ISerialiser serialiser)
		{
			base.Serialise (serialiser);

			serialiser.WriteInt (TotalWinnings, string.Empty);
			serialiser.WriteInt (TotalMatches, string.Empty);
			serialiser.WriteInt (TotalWins, string.Empty);
			serialiser.WriteFloat (WinPerentage, string.Empty);
			serialiser.WriteInt (CurrentWinStreak, string.Empty);
			serialiser.WriteInt (LongestWinStreak, string.Empty);
			serialiser.WriteInt (TotalSixes, string.Empty);
			serialiser.WriteInt (HighestMatchScore, string.Empty);
			serialiser.WriteInt (MostOversPlayedInSingleGame, string.Empty);
			serialiser.WriteInt (TotalBallsFaced, string.Empty);
			serialiser.WriteInt (TotalRuns, string.Empty);
			serialiser.WriteInt (TotalWickets, string.Empty);
			serialiser.WriteInt (TotalFours, string.Empty);
			serialiser.WriteInt (BestTrophyCount, string.Empty);
		}

		public override void Deserialise (IDeserialiser deserialiser)
		{
			base.Deserialise (deserialiser);

			TotalWinnings = deserialiser.ReadInt (string.Empty);
			TotalMatches = deserialiser.ReadInt (string.Empty);
			TotalWins = deserialiser.ReadInt (string.Empty);
			WinPerentage = deserialiser.ReadFloat (string.Empty);
			CurrentWinStreak = deserialiser.ReadInt (string.Empty);
			LongestWinStreak = deserialiser.ReadInt (string.Empty);
			TotalSixes = deserialiser.ReadInt (string.Empty);
			HighestMatchScore = deserialiser.ReadInt (string.Empty);
			MostOversPlayedInSingleGame = deserialiser.ReadInt (string.Empty);
			TotalBallsFaced = deserialiser.ReadInt (string.Empty);
			TotalRuns = deserialiser.ReadInt (string.Empty);
			TotalWickets = deserialiser.ReadInt (string.Empty);
			TotalFours = deserialiser.ReadInt (string.Empty);
			BestTrophyCount = deserialiser.ReadInt (string.Empty);
		}

		public void HandleData (StatsTrackingData data)
		{
			// The match count rises before the percentage is computed below, so the division never
			// has a zero denominator.
			TotalMatches++;
			TotalWinnings += data.Winnings;
			TotalSixes += data.TotalSixes;
			TotalBallsFaced += data.BallsFaced;
			TotalRuns += data.HighestMatchScore;
			TotalFours += data.TotalFours;
			if (data.WasWin)
			{
				TotalWins++;
				CurrentWinStreak++;
			}
			else
			{
				// Any non-win resets the current streak, while the longest streak keeps its value.
				CurrentWinStreak = 0;
			}

			// Checked after every match, so a streak of 4 after a best of 3 makes the best 4.
			if (CurrentWinStreak > LongestWinStreak)
			{
				LongestWinStreak = CurrentWinStreak;
			}

			if (data.HighestMatchScore > HighestMatchScore)
			{
				HighestMatchScore = data.HighestMatchScore;
			}

			if (data.OversFaced > MostOversPlayedInSingleGame)
			{
				MostOversPlayedInSingleGame = data.OversFaced;
			}

			if (data.WasWicket)
			{
				TotalWickets++;
			}

			// Stored as 0–100: 3 wins out of 4 matches gives 3 / 4 × 100 = 75.
			WinPerentage = (float)TotalWins / (float)TotalMatches * 100f;

			// The best trophy count uses the live consumable amount rather than a value from the
			// match data.
			var trophyCount = Globals.ConsumablesManager.GetConsumableAmount (ConsumableType.Trophies);
			if (trophyCount > BestTrophyCount)
			{
				BestTrophyCount = trophyCount;
				Log.Info ("New Highest Trophy Count : " + trophyCount);
			}
			else
			{
				Log.Info ("Trophy Count Lower : " + trophyCount + " Best Trohpies : " + BestTrophyCount);
			}


			// Every handled match ends with a save of all player data.
			Globals.PlayerData.Save ();
		}
	}
}
