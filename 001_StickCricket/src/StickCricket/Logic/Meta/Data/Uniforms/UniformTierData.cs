/*
 * Pairs a uniform tier's string ID with its trophy unlock count.
 */
namespace StickCricket.Logic.Meta.Data.Uniforms
{
    public class UniformTierData
    {
        public string ID;
        public int UnlockTrophies;
    }
}
