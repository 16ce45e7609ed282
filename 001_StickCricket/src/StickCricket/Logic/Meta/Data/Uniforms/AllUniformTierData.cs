/*
 * Provides a hard-coded table of four uniform tiers, each pairing an ID with the trophy count that
 * unlocks it, built in the constructor in ascending order from 0 to 100 trophies.
 */
using System.Collections.Generic;

namespace StickCricket.Logic.Meta.Data.Uniforms
{
	public class AllUniformTierData
	{
		public List<UniformTierData> Data;
		public AllUniformTierData()
		{
			const string tier1 = "Tier_1";
			const string tier2 = "Tier_2";
			const string tier3 = "Tier_3";
			const string tier4 = "Tier_4";
			List<UniformTierData> uniformData = new List<UniformTierData>
			{
				new UniformTierData{ID = tier1, UnlockTrophies = 0},
				new UniformTierData{ID = tier2, UnlockTrophies = 25},
				new UniformTierData{ID = tier3, UnlockTrophies = 50},
				new UniformTierData{ID = tier4, UnlockTrophies = 100}
			};
			Data = uniformData;
		}
	}
}
