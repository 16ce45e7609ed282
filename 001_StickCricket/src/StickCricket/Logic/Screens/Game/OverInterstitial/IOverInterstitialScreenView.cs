/*
 * View shown between overs that displays a timer, standings, and bowler and bat choices from a
 * card deck. It also sends the chosen bowler to the server.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using PriveZa.Screens.Presenter;

namespace StickCricket.Logic.Screens.Game.OverInterstitial
{
    public interface IOverInterstitialScreenView : IScreenView
    {
        void UpdateTimerText(float timer);
        void SetupLeaderboardUI(PlayerStandingsData data);
        void SetBowlerUI(PlayerCardDeck data, uint lastBowlerID, uint preselectedBowlerID);
        void SendSelectedBowlerToServer();
        void SetBatComparisonUI(PlayerCardDeck data);
    }
}
