/*
 * Ranks the players who started the current Batting Royale over and marks which of them are
 * knocked out. It reads over scores and wicket state from the score model's PlayerScore objects
 * through an ordering helper. It produces standings where sharing an over score, or losing a
 * wicket on the same turn, shares a position. At the end of the over it also flags the players
 * tied for the lowest score, provided the bottom player still holds their wicket.
 */
using System.Collections.Generic;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Player;

namespace StickCricket.Logic.Game.Scoring.Modes.BattingRoyale
{
    internal class BattingRoyalePlayerOverStandings : IPlayerOverStandings
    {
        private readonly IScoreModel ScoreModel;
        private readonly PlayerData[] Players;
        
        public BattingRoyalePlayerOverStandings(IScoreModel scoreModel)
        {
            ScoreModel = scoreModel;
            // The roster is copied once, when this object is built. The score model therefore
            // replaces this object whenever an over's scores are reset, and keeps it for the whole
            // over.
            Players = scoreModel.PlayersThatStartedOver;
        }
        
        public PlayerStandingsData[] CalculateStandingsForOverInProgress()
        {
            PlayerStandingsData[] results = new PlayerStandingsData[Players.Length];
            
            PlayerScore[] scoresForPlayersThatStartedOver = ScoreModel.GetScoresForPlayersThatStartedOver();
            KeyValuePair<PlayerData, PlayerScore>[] playerScoresOrderedByLostWicketThenScoreForOver
                = PlayerStandingsCalculator.OrderPlayersByLostWicketsThenByCurrentScoresForCurrentOver(Players, scoresForPlayersThatStartedOver);

            // Ranking uses standard competition style. With over scores 10, 10 and 7 and no
            // wickets lost, the positions are 1, 1 and 3.
            int previousScore = -1;
            int previousPosition = -1;
            bool previousHasLostWicket = false;
            for (int i = 0; i < results.Length; i++)
            {
                bool hasLostWicket = playerScoresOrderedByLostWicketThenScoreForOver[i].Value.HasLostWicket();

                int position = 1;
                if (i != 0)
                {
                    if (previousHasLostWicket)
                    {
                        // GetTurnPlayerLostWicketOn returns -1 when no wicket has been lost. A
                        // batter who still holds the wicket, listed after one who lost it,
                        // therefore always gets a fresh position of i + 1.
                        bool hasPlayerLostWicketOnSameTurnAsPreviousPlayer = playerScoresOrderedByLostWicketThenScoreForOver[i].Value.GetTurnPlayerLostWicketOn() == playerScoresOrderedByLostWicketThenScoreForOver[i - 1].Value.GetTurnPlayerLostWicketOn();
                        if (hasPlayerLostWicketOnSameTurnAsPreviousPlayer)
                        {
                            position = previousPosition;
                        }
                        else
                        {
                            position = i + 1;
                        }
                    }
                    else
                    {
                        // Once the previous player still has the wicket, a player who has lost one
                        // never shares that player's position, even with an equal score.
                        if (hasLostWicket || playerScoresOrderedByLostWicketThenScoreForOver[i].Value.ScoreForCurrentOver != previousScore)
                        {
                            position = i + 1;
                        }
                        else
                        {
                            position = previousPosition;
                        }
                    }
                }

                previousScore = playerScoresOrderedByLostWicketThenScoreForOver[i].Value.ScoreForCurrentOver;
                previousPosition = position;
                // This value becomes the standings' over-of-elimination field. Wicket losers get
                // the current over number. Others get uint.MaxValue cast to int, which is -1 under
                // default unchecked conversion.
                int turnPlayerLostWicketOn =  (int) (hasLostWicket ? ScoreModel.Model.CurrentOver : uint.MaxValue);
                
                results[i] = new PlayerStandingsData(playerScoresOrderedByLostWicketThenScoreForOver[i].Key,
                    (int) ScoreModel.Model.CurrentOver,
                    turnPlayerLostWicketOn, 
                    playerScoresOrderedByLostWicketThenScoreForOver[i].Value.GetTurnPlayerLostWicketOn(), 
                    playerScoresOrderedByLostWicketThenScoreForOver[i].Value.GetScoreForOver((int) ScoreModel.Model.CurrentOver),
                    playerScoresOrderedByLostWicketThenScoreForOver[i].Value.GetRoundScoresForOver((int) ScoreModel.Model.CurrentOver),
                    position);
                
                previousHasLostWicket = hasLostWicket;
            }
            
            return results;
        }

        public PlayerStandingsData[] CalculateFinalStandingsForOver()
        {
            PlayerScore[] scoresForPlayersThatStartedOver = ScoreModel.GetScoresForPlayersThatStartedOver();
            KeyValuePair<PlayerData, PlayerScore>[] playerScoresOrderedByLostWicketThenScoreForOver
                = PlayerStandingsCalculator.OrderPlayersByLostWicketsThenByCurrentScoresForCurrentOver(Players, scoresForPlayersThatStartedOver);

            PlayerStandingsData[] standingsInProgress = CalculateStandingsForOverInProgress();

            // Reading the last ordered entry requires at least one player who started the over.
            bool lastPlayerHasLostWicket = playerScoresOrderedByLostWicketThenScoreForOver[playerScoresOrderedByLostWicketThenScoreForOver.Length - 1].Value.HasLostWicket();
            // If the bottom player lost a wicket, nobody else is marked here. The in-progress pass
            // has already recorded the current over for wicket losers.
            if (!lastPlayerHasLostWicket)
            {
                // This compares the last and the first over scores. If they are equal, every
                // batter tied and nobody is marked.
                bool didAnyoneScoreASixOnTheLastTurn = playerScoresOrderedByLostWicketThenScoreForOver[playerScoresOrderedByLostWicketThenScoreForOver.Length - 1].Value.ScoreForCurrentOver ==
                    playerScoresOrderedByLostWicketThenScoreForOver[0].Value.ScoreForCurrentOver;
                if (!didAnyoneScoreASixOnTheLastTurn)
                {
                    for (int i = 0; i < standingsInProgress.Length; i++)
                    {
                        // All players whose over score is at or below the bottom score are
                        // flagged. With 12, 8, 5 and 5, both players on 5 receive the current over
                        // as their elimination over.
                        bool hasPlayerBeenEliminated = playerScoresOrderedByLostWicketThenScoreForOver[i].Value.ScoreForCurrentOver <=
                                  playerScoresOrderedByLostWicketThenScoreForOver[playerScoresOrderedByLostWicketThenScoreForOver.Length - 1].Value.ScoreForCurrentOver;
                        if (hasPlayerBeenEliminated)
                        {
                            standingsInProgress[i].OverPlayerEliminatedIn = (int) ScoreModel.Model.CurrentOver;
                        }
                    }
                }
            }
        
            return standingsInProgress;
        }
    }
}
