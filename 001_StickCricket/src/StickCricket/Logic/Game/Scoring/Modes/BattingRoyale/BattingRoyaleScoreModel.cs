/*
 * Batting Royale scoring: the shared base model, with rankings supplied by a
 * BattingRoyalePlayerOverStandings that is rebuilt for each over.
 */
using Tech.General;
using StickCricket.Logic.Game.Data;

namespace StickCricket.Logic.Game.Scoring.Modes.BattingRoyale
{
    public class BattingRoyaleScoreModel : BaseScoreModel
    {
        private BattingRoyalePlayerOverStandings _currentOverStandings;

        public BattingRoyaleScoreModel(PlayerData[] players, GameModel model, ILogger logger) : base(players, model, logger)
        {
            _currentOverStandings = new BattingRoyalePlayerOverStandings(this);
            // The standings object copies the roster when it is built. It is rebuilt on
            // ScoresReset, which fires after the end-of-over roster update, so the next over ranks
            // only the remaining players.
            ScoresReset += () =>
            {
                _currentOverStandings = new BattingRoyalePlayerOverStandings(this);
            };
        }

        protected override IPlayerOverStandings CurrentOverStandings => _currentOverStandings;
    }
}
