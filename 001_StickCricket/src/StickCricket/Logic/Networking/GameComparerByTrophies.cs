/*
 * Orders matchmaking games for List.Sort so the game whose stored target trophy count is nearest
 * the player's own count comes first. Games that lack the target trophy property are logged and
 * pushed after games that have it.
 */
using System;
using System.Collections.Generic;
using Tech.General;

namespace StickCricket.Logic.Networking
{
    class GameComparerByTrophies<TGame> : IComparer<TGame> where TGame : IGameToMatchMake
    {
        public readonly uint PlayerTrophyCount;

        public GameComparerByTrophies(uint playerTrophyCount)
        {
            PlayerTrophyCount = playerTrophyCount;
        }

        public int Compare(TGame gameA, TGame gameB)
        {
            if (gameA.GameProperties.ContainsKey(MatchmakingConstants.TargetTrophyCountKey))
            {
                string gameTrophies = gameA.GameProperties[MatchmakingConstants.TargetTrophyCountKey];

                if (gameB.GameProperties.ContainsKey(MatchmakingConstants.TargetTrophyCountKey))
                {
                    string sessionTrophies = gameB.GameProperties[MatchmakingConstants.TargetTrophyCountKey];

                    // The uint is widened to long before subtracting, so a target below the
                    // player's count gives a negative value instead of wrapping: target 40 against
                    // 100 trophies gives a distance of 60. A non-numeric value makes Parse throw
                    // out of Compare.
                    long trophyDifference = Math.Abs((long)UInt32.Parse(gameTrophies) - PlayerTrophyCount);

                    long sessionTrophyDifference = Math.Abs((long)UInt32.Parse(sessionTrophies) - PlayerTrophyCount);

                    if (trophyDifference < sessionTrophyDifference)
                    {
                        return -1;
                    }
                    else if (trophyDifference == sessionTrophyDifference)
                    {
                        return 0;
                    }

                    return 1;
                }
                else
                {
                    Log.Error("SessionComparerByTrophies.Compare => Failed to get target trophy property from game session: " + gameB.GameID);
                    // Only the second game lacks the property, so the first sorts ahead of it.
                    return -1;
                }
            }
            else
            {
                Log.Error("SessionComparerByTrophies.Compare => Failed to get target trophy property from game session: " + gameA.GameID);
                // Returns 1 whenever the first game lacks the property, without looking at the
                // second game.
                return 1;
            }
        }
    }

}
