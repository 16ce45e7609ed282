/*
 * Holds one uniform's trophy unlock, currency cost and tier.
 */
using StickCricket.Logic.PlayerCharacter;

namespace StickCricket.Logic.Meta.Data.Uniforms
{
    public class Uniform
    {
        public uint ID;
        public uint TrophyUnlock;
        public uint CurrencyCost;
        public UniformTiers UniformTier;
    }
}
