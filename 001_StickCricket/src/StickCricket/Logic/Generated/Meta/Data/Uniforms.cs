/*
 * Uniform table kept as embedded JSON and deserialized by Json.NET into Uniform objects. It holds
 * four tiers of five uniforms each, numbered 01 to 05 within the tier's hundred.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Uniforms;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Uniforms table: the hundreds digit of an ID is its tier. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class Uniforms
    {
        /// <summary>
        /// Parses on every read, and each call returns a new list, so keep it when scanning several
        /// uniforms.
        /// </summary>
        public List<Uniform> Data => JsonConvert.DeserializeObject<List<Uniform>>(JsonData);

        /// <summary>
        /// TrophyUnlock and CurrencyCost are set per tier and are the same for every uniform in it.
        /// Tier_1 is free at 0 trophies; Tier_2 needs 25 and costs 10; Tier_3 needs 50 and costs
        /// 20; Tier_4 needs 100 and costs 40. From Tier_2 on, both values double with each tier.
        /// For example, ID 304 has hundreds digit 3, sits in Tier_3, and needs 50 trophies and a
        /// cost of 20. A new uniform must keep its ID's hundreds digit, its UniformTier and these
        /// values in step.
        /// </summary>
        public static readonly string JsonData =
                "[" + "{\"ID\":101,\"TrophyUnlock\":0,\"CurrencyCost\":0,\"UniformTier\":\"Tier_1\"},"
                + "{\"ID\":102,\"TrophyUnlock\":0,\"CurrencyCost\":0,\"UniformTier\":\"Tier_1\"},"
                + "{\"ID\":103,\"TrophyUnlock\":0,\"CurrencyCost\":0,\"UniformTier\":\"Tier_1\"},"
                + "{\"ID\":104,\"TrophyUnlock\":0,\"CurrencyCost\":0,\"UniformTier\":\"Tier_1\"},"
                + "{\"ID\":105,\"TrophyUnlock\":0,\"CurrencyCost\":0,\"UniformTier\":\"Tier_1\"},"
                + "{\"ID\":201,\"TrophyUnlock\":25,\"CurrencyCost\":10,\"UniformTier\":\"Tier_2\"},"
                + "{\"ID\":202,\"TrophyUnlock\":25,\"CurrencyCost\":10,\"UniformTier\":\"Tier_2\"},"
                + "{\"ID\":203,\"TrophyUnlock\":25,\"CurrencyCost\":10,\"UniformTier\":\"Tier_2\"},"
                + "{\"ID\":204,\"TrophyUnlock\":25,\"CurrencyCost\":10,\"UniformTier\":\"Tier_2\"},"
                + "{\"ID\":205,\"TrophyUnlock\":25,\"CurrencyCost\":10,\"UniformTier\":\"Tier_2\"},"
                + "{\"ID\":301,\"TrophyUnlock\":50,\"CurrencyCost\":20,\"UniformTier\":\"Tier_3\"},"
                + "{\"ID\":302,\"TrophyUnlock\":50,\"CurrencyCost\":20,\"UniformTier\":\"Tier_3\"},"
                + "{\"ID\":303,\"TrophyUnlock\":50,\"CurrencyCost\":20,\"UniformTier\":\"Tier_3\"},"
                + "{\"ID\":304,\"TrophyUnlock\":50,\"CurrencyCost\":20,\"UniformTier\":\"Tier_3\"},"
                + "{\"ID\":305,\"TrophyUnlock\":50,\"CurrencyCost\":20,\"UniformTier\":\"Tier_3\"},"
                + "{\"ID\":401,\"TrophyUnlock\":100,\"CurrencyCost\":40,\"UniformTier\":\"Tier_4\"},"
                + "{\"ID\":402,\"TrophyUnlock\":100,\"CurrencyCost\":40,\"UniformTier\":\"Tier_4\"},"
                + "{\"ID\":403,\"TrophyUnlock\":100,\"CurrencyCost\":40,\"UniformTier\":\"Tier_4\"},"
                + "{\"ID\":404,\"TrophyUnlock\":100,\"CurrencyCost\":40,\"UniformTier\":\"Tier_4\"},"
                + "{\"ID\":405,\"TrophyUnlock\":100,\"CurrencyCost\":40,\"UniformTier\":\"Tier_4\"}" + "]";
    }
}
