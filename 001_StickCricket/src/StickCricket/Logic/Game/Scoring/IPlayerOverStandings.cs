/*
 * Calculates player standings for an over, either while it is in progress or as final.
 */
namespace StickCricket.Logic.Game.Scoring
{
    public interface IPlayerOverStandings
    {
        public PlayerStandingsData[] CalculateStandingsForOverInProgress();
        public PlayerStandingsData[] CalculateFinalStandingsForOver();
    }
}
