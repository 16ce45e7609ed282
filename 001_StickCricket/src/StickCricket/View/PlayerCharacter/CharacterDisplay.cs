/*
 * Contexts a character can be displayed in, with None at zero.
 */
namespace StickCricket.View.PlayerCharacter
{
    public enum CharacterDisplay
    {
        None,
        MainMenu,
        SingleCharacter,
        Lobby,
        EndRound,
    }
}
