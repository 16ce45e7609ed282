/*
 * Chooses one game for a player from a list of open games in two passes. The first pass keeps
 * games still inside their first-wave time whose trophy window, widened by the first sweep
 * modifier, contains the player's count. The second pass runs only if the first finds nothing; it
 * drops the time check and uses the second sweep modifier instead. Each pass sorts the survivors
 * with GameComparerByTrophies, and the nearest target wins. Games with missing or unreadable
 * properties are logged and excluded.
 */
using System.Collections.Generic;
using System.Linq;
using Tech.General;

namespace StickCricket.Logic.Networking
{
    public class MatchMaker<TGame> where TGame : IGameToMatchMake
    {

        public TGame FindGameSessionForAvailableSessions(List<TGame> games, long currentTimeInTicks, uint playerTrophyCount)
        {
            List<TGame> firstWaveSessions = this.getSortedFirstWaveSessions(games, currentTimeInTicks, playerTrophyCount);

            Log.Info("Number of Game Games after First Wave Check: " + firstWaveSessions.Count);

            if (firstWaveSessions.Count > 0)
            {
                Log.Info("Found game in first wave: " + firstWaveSessions[0]);
                return firstWaveSessions[0];
            }

            Log.Info("Failed to find game in first wave. Attempt to find any other games matching second wave parameters...");

            List<TGame> secondWaveSessions = this.getSortedSecondWaveSessions(games, currentTimeInTicks, playerTrophyCount);

            Log.Info("Number of Games after second Wave Check: " + secondWaveSessions.Count);

            if (secondWaveSessions.Count > 0)
            {
                Log.Info("Found game in second wave: " + secondWaveSessions[0]);
                return secondWaveSessions[0];
            }

            Log.Info("Failed to find game in any wave.");

            // When neither pass finds a match this returns the default value, which is null when
            // TGame is a reference type.
            return default(TGame);
        }

        private List<TGame> getSortedFirstWaveSessions(List<TGame> gameSessions, long currentTimeInTicks, uint playerTrophyCount)
        {
            // The time filter runs first, so the trophy window is only checked for games still in
            // their first wave.
            List<TGame> filteredSessions =  new List<TGame>(gameSessions.Where(session => this.isSessionInFirstWave(session, currentTimeInTicks)));

            if (filteredSessions.Count > 0)
            {
                List<TGame> firstWaveSessions = this.filterFirstWaveSessionsForTargetTrophyCount(filteredSessions, playerTrophyCount);

                if (firstWaveSessions.Count > 0)
                {
                    firstWaveSessions.Sort(new GameComparerByTrophies<TGame>(playerTrophyCount));

                    return firstWaveSessions;
                }
            }

            return new List<TGame>();
        }

        private List<TGame> getSortedSecondWaveSessions(List<TGame> gameSessions, long currentTimeInTicks, uint playerTrophyCount)
        {
            if (gameSessions.Count > 0)
            {
                // The second pass checks every game, including games already past their first-wave
                // time.
                List<TGame> firstWaveSessions = this.filterSecondWaveSessionsForTargetTrophyCount(gameSessions, playerTrophyCount);

                if (firstWaveSessions.Count > 0)
                {
                    firstWaveSessions.Sort(new GameComparerByTrophies<TGame>(playerTrophyCount));

                    return firstWaveSessions;
                }
            }

            return new List<TGame>();
        }

        private bool isSessionInFirstWave(TGame gameSession, long currentTimeInTicks)
        {
            return this.isSessionInWave(gameSession, currentTimeInTicks, MatchmakingConstants.MatchmakingFirstWaveTimekey);
        }

        private bool isSessionInWave(TGame game, long currentTimeInTicks, string waveKey)
        {
            long gameFirstWaveTime;

            if (game.GameProperties.ContainsKey(waveKey))
            {
                if (long.TryParse(game.GameProperties[waveKey], out gameFirstWaveTime))
                {
                    // Strictly earlier: at exactly the stored tick, the game has already left its
                    // first wave.
                    return currentTimeInTicks < gameFirstWaveTime;
                }
            }

            // Both a missing key and a value that is not a valid long end up here, and either one
            // excludes the game from the first wave.
            Log.Error("MatchMaker.isSessionInWave => Failed to get wave property for session: " + game.GameID);

            return false;
        }

        private List<TGame> filterFirstWaveSessionsForTargetTrophyCount(List<TGame> gameSessions, uint playerTrophyCount)
        {
            return new List<TGame>(gameSessions.Where(session => this.doesGameSessionMatchFirstWaveRequirements(session, playerTrophyCount, MatchmakingConstants.FirstSearchSweepModifierKey)));
        }

        private List<TGame> filterSecondWaveSessionsForTargetTrophyCount(List<TGame> gameSessions, uint playerTrophyCount)
        {
            // Reuses the first-wave check but passes the second sweep modifier key, so only the
            // width of the window changes.
            return new List<TGame>(gameSessions.Where(session => this.doesGameSessionMatchFirstWaveRequirements(session, playerTrophyCount, MatchmakingConstants.SecondSearchSweepModifierKey)));
        }

        private bool doesGameSessionMatchFirstWaveRequirements(TGame gameSession, uint playerTrophyCount, string searchSweepModifierKey)
        {
            try
            {
                uint targetTrophyCount = uint.Parse(gameSession.GameProperties[MatchmakingConstants.TargetTrophyCountKey]);

                short trophySearchBelowTarget = short.Parse(gameSession.GameProperties[MatchmakingConstants.SearchBelowTargetKey]);

                short trophySearchAboveTarget = short.Parse(gameSession.GameProperties[MatchmakingConstants.SearchAboveTargetKey]);

                short sweepModifier = short.Parse(gameSession.GameProperties[searchSweepModifierKey]);

                // A short times a short is computed as int, so these products cannot overflow. For
                // example, target 100 with below 10, above 20 and modifier 2 accepts players from
                // 80 to 140.
                int minTrophyCount = (trophySearchBelowTarget * sweepModifier);
                int maxTrophyCount = (trophySearchAboveTarget * sweepModifier);

                // A uint minus an int is evaluated as long, so a window that reaches below zero
                // does not wrap: target 10 with a reach of 20 gives a lower bound of -10, which
                // every player count meets.
                return playerTrophyCount >= (targetTrophyCount - minTrophyCount) && playerTrophyCount <= (targetTrophyCount + maxTrophyCount);
            }
            catch
            {
                // Any missing key or failed Parse (bad format or out of range) drops this game
                // instead of failing the whole search.
                Log.Error("MatchMaker.doesGameSessionMatchFirstWaveRequirements => Failed to check requirements");

                return false;
            }
        }

    }
}
