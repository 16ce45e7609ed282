/*
 * Two kinds of player customisation: the character and the uniform.
 */
namespace StickCricket.Logic.PlayerCharacter
{
    public enum PlayerCustomisationTypes
    {
        Character,
        Uniform
    }
}
