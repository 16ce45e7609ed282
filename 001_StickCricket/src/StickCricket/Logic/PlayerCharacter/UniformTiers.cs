/*
 * Uniform tiers numbered 1 to 4, with MAX at 5, one past the last tier.
 */
namespace StickCricket.Logic.PlayerCharacter
{
	public enum UniformTiers
    {
        Tier_1 = 1,
        Tier_2 = 2,
        Tier_3 = 3,
        Tier_4 = 4,
        MAX = 5,
    }
}
