/*
 * Head-to-head scoring: the shared base model, with rankings from a HeadToHeadPlayerOverStandings
 * rebuilt for each over, and game standings wiped at the start of each tie-breaker over.
 */
using Tech.General;
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Game.Scoring.Modes.HeadToHead
{
    public class HeadToHeadScoreModel : BaseScoreModel
    {
        private HeadToHeadPlayerOverStandings _currentOverStandings;

        public HeadToHeadScoreModel(PlayerData[] players, GameModel model, ILogger logger) : base(players, model, logger)
        {
            _currentOverStandings = new HeadToHeadPlayerOverStandings(this);
            ScoresReset += () =>
            {
                _currentOverStandings = new HeadToHeadPlayerOverStandings(this);
            };
        }

        protected override IPlayerOverStandings CurrentOverStandings => _currentOverStandings;

        /// <summary>
        /// Once the over number exceeds the scheduled overs, GameStandings is reset to its defaults
        /// so each tie-breaker starts with a blank table. Each player's PlayerScore, including
        /// TotalScore, is left as it is.
        /// </summary>
        public override void StartOver()
        {
            base.StartOver();
            
            if (Model.CurrentOver > Model.Settings.Mode.NumberOfOvers)
            {
                GameStandings.Reset();
            }
        }
    }
}
