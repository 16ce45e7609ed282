/*
 * Round won view that shows a timer, builds leaderboard entries and fills them by index, and
 * displays a Bowler.
 */
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bowlers;
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game.RoundWonScreen
{
    public interface IRoundWonScreenView : IScreenView
    {
        void UpdateTimerText(float timer);
        void InstantiateViews();
        void SetupLeaderboardUI(int index, PlayerStandingsData data);
        void SetUI(Bowler data);
    }
}
