/*
 * Lobby screen state: the chosen game settings and the number of trophies removed when the game
 * was created.
 */
namespace StickCricket.Logic.Screens.FrontEnd.Lobby
{
    using Logic.Game;

    public class LobbyScreenModel : EmptyScreenModel
    {
        public GameSettings GameSettings { get; set; }

        public int TrophiesSpentOnStadium { get; set; }
    }
}
