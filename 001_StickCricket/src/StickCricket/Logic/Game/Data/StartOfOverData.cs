/*
 * Carries a single value: an over number as an unsigned integer.
 */
namespace StickCricket.Logic.Game.Data
{
    public class StartOfOverData
    {
        public uint OverNumber;
    }
}
