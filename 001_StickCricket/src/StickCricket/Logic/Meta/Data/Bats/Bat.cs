/*
 * A Bats table row: bat ID and special shot name.
 */
namespace StickCricket.Logic.Meta.Data.Bats
{
    public class Bat
    {
        public uint ID;
        public string SpecialShot;
    }
}
