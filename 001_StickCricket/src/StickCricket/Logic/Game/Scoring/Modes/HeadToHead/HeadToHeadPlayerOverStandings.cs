/*
 * Ranks the two sides of a head-to-head match by total score across overs. The ranking differs for
 * three kinds of over: ordinary overs, the last scheduled over, and tie-breaker overs that come
 * after the scheduled number. In the last scheduled over and in tie-breakers, a trailing second
 * player is marked as eliminated in that over. During tie-breakers, the displayed scores are
 * reduced to points earned in the current over. The scores come from the score model's PlayerScore
 * objects, and the over number comes from its GameModel.
 */
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Game.Scoring.Modes.HeadToHead
{
    internal class HeadToHeadPlayerOverStandings : IPlayerOverStandings
    {
        private readonly IScoreModel ScoreModel;
        private readonly PlayerData[] Players;
        
        public HeadToHeadPlayerOverStandings(IScoreModel scoreModel)
        {
            ScoreModel = scoreModel;
            Players = scoreModel.PlayersThatStartedOver;
        }

        public PlayerStandingsData[] CalculateStandingsForOverInProgress()
        {
            uint currentOver = ScoreModel.Model.CurrentOver;
            int numberOfOvers = ScoreModel.Model.Settings.Mode.NumberOfOvers;
            // A uint is compared with an int here, so both are widened to long. Overs up to and
            // including NumberOfOvers use the standard in-progress path; later overs are
            // tie-breakers.
            bool isStandardOver = currentOver <= numberOfOvers;
            if (isStandardOver)
            {
                return calculateStandingsForStandardOverInProgress();
            }

            return calculateStandingsForTieBreakerOverInProgress((int) currentOver);
        }

        public PlayerStandingsData[] CalculateFinalStandingsForOver()
        {
            uint currentOver = ScoreModel.Model.CurrentOver;
            int numberOfOvers = ScoreModel.Model.Settings.Mode.NumberOfOvers;
            // Overs before the last scheduled one never eliminate anyone. The last scheduled over
            // can decide the match, and later overs are tie-breakers.
            if (currentOver < numberOfOvers)
            {
                return calculateFinalStandingsForNonEliminationStandardOver();
            }

            if (currentOver == numberOfOvers)
            {
                return calculateFinalStandingsForFinalOver((int) currentOver);
            }

            return calculateFinalStandingsForTieBreakerOver((int) currentOver);
        }

        private PlayerStandingsData[] calculateStandingsForStandardOverInProgress()
        {
            PlayerStandingsData[] results = calculateStandings();
            
            return results;
        }

        private PlayerStandingsData[] calculateStandingsForTieBreakerOverInProgress(int currentOver)
        {
            PlayerStandingsData[] results = calculateStandings();
            
            for (int i = 0; i < results.Length; i++)
            {
                PlayerScore scoreForPlayer = ScoreModel.GetScoreForPlayer(results[i].Player);
                int scoreForPreviousOvers = 0;
                // Over numbers here are 1-based, so this adds overs 1 to currentOver - 1. For
                // example, a total of 42 with 30 from the three earlier overs shows 12 for the
                // tie-breaker.
                for (int i1 = 1; i1 < currentOver; i1++)
                {
                    scoreForPreviousOvers += scoreForPlayer.GetScoreForOver(i1);
                }

                int scoreForCurrentOver = results[i].Score - scoreForPreviousOvers;
                results[i] = new PlayerStandingsData(results[i].Player, results[i].LastOverPlayed, results[i].OverPlayerEliminatedIn, results[i].TurnPlayerEliminatedIn, scoreForCurrentOver, results[i].RoundScores, results[i].Position);
            }
            
            return results;
        }
        
        private PlayerStandingsData[] calculateFinalStandingsForNonEliminationStandardOver()
        {
            PlayerStandingsData[] results = calculateStandings();
            
            return results;
        }

        private PlayerStandingsData[] calculateFinalStandingsForFinalOver(int currentOver)
        {
            PlayerStandingsData[] results = calculateStandings();
            // Indexes 0 and 1 require at least two players who started the over. Only a strictly
            // lower second total eliminates that player; equal totals leave both standing and lead
            // into a tie-breaker.
            if (results[1].Score < results[0].Score)
            {
                results[1] = new PlayerStandingsData(results[1].Player, currentOver, currentOver, -1, results[1].Score, results[1].RoundScores, results[1].Position);
            }
            
            return results;
        }

        private PlayerStandingsData[] calculateFinalStandingsForTieBreakerOver(int currentOver)
        {
            PlayerStandingsData[] results = calculateStandings();
            if (results[1].Score < results[0].Score)
            {
                results[1] = new PlayerStandingsData(results[1].Player, currentOver, currentOver, -1, results[1].Score, results[1].RoundScores, results[1].Position);
            }
            
            // After the elimination check on totals, each score is replaced with the sum of this
            // over's round scores, so tie-breaker results display that over alone.
            for (int i = 0; i < results.Length; i++)
            {
                int totalScore = 0;
                for (int j = 0; j < results[i].RoundScores.Length; j++)
                {
                    totalScore += results[i].RoundScores[j].Score;
                }
                results[i] = new PlayerStandingsData(results[i].Player, results[i].LastOverPlayed, results[i].OverPlayerEliminatedIn, results[i].TurnPlayerEliminatedIn, totalScore, results[i].RoundScores, results[i].Position);
            }
            
            return results;
        }
        
        private PlayerStandingsData[] calculateStandings()
        {
            PlayerStandingsData[] standings = new PlayerStandingsData[Players.Length];
            
            PlayerScore[] scoresForPlayersThatStartedOver = ScoreModel.GetScoresForPlayersThatStartedOver();
            var orderedPlayers = 
                PlayerStandingsCalculator.OrderPlayersByTotalScores(Players, scoresForPlayersThatStartedOver);

            int previousScoreAmount = -1;
            for (int i = 0; i < standings.Length; i++)
            {
                PlayerData player = orderedPlayers[i];
                PlayerScore scoreForPlayer = ScoreModel.GetScoreForPlayer(player);
                RoundScore[] scoresOnLastRound = scoreForPlayer.GetRoundScoresForOver((int) ScoreModel.Model.CurrentOver);
                
                int position;
                if (previousScoreAmount != -1)
                {
                    // Position is decided only against the previous player's total. An equal total
                    // shares position 1, and any other total gets position 2.
                    position = scoreForPlayer.TotalScore == previousScoreAmount ? 1 : 2;
                }
                else
                {
                    position = i + 1;
                }
                // Every row starts with no elimination (-1 for both over and turn) and the current
                // over's round scores. The final-over and tie-breaker paths overwrite these rows
                // afterwards.
                standings[i] = new PlayerStandingsData(player, (int) ScoreModel.Model.CurrentOver, -1, -1, scoreForPlayer.TotalScore, scoresOnLastRound, position);
                previousScoreAmount = scoreForPlayer.TotalScore;
            }

            return standings;

        }
    }
}
