/*
 * Keeps a fixed-size table with one standings row per player in the game. The table starts with
 * default rows and is overwritten with whatever the current mode's over standings calculate,
 * either in progress or final for the over.
 */
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Game.Scoring
{
    public class PlayerGameStandings
    {
        private readonly PlayerData[] Players;
        private readonly int NumberOfRounds;

        public PlayerGameStandings(PlayerData[] players, int numberOfRounds)
        {
            Players = players;
            GameStandings = new PlayerStandingsData[Players.Length];
            NumberOfRounds = numberOfRounds;
            Reset();
        }

        public PlayerStandingsData[] GameStandings { get; private set; }

        public void Reset()
        {
            for (int i = 0; i < Players.Length; i++)
            {
                // The default row is: over 1, no elimination over or turn (-1), score 0, an empty
                // array sized to the number of rounds, and position 1.
                GameStandings[i] = new PlayerStandingsData(Players[i], 1, -1, -1, 0, new RoundScore[NumberOfRounds], 1);
            }
        }

        public void SetPlayerOverStandingsForTurn(IPlayerOverStandings playerOverStandings)
        {
            PlayerStandingsData[] rawStandings = playerOverStandings.CalculateStandingsForOverInProgress();
            
            // Rows are copied by index. When fewer players started the over than the table holds,
            // the trailing slots keep their earlier contents. A longer result would overrun the
            // array.
            for (int i = 0; i < rawStandings.Length; i++)
            {
                GameStandings[i] = rawStandings[i];
            }
        }

        public void SetFinalPlayerOverStandings(IPlayerOverStandings playerOverStandings)
        {
            PlayerStandingsData[] rawStandings = playerOverStandings.CalculateFinalStandingsForOver();
            
            for (int i = 0; i < rawStandings.Length; i++)
            {
                GameStandings[i] = rawStandings[i];
            }
        }
    }
}
