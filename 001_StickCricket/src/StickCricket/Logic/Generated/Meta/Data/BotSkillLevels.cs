/*
 * Bot outcome table kept as embedded JSON and turned into BotSkillLevel objects by Json.NET each
 * time Data is read. Rows run in order of SkillDifference, and ID is SkillDifference plus 9, so -9
 * is ID 0 and 9 is ID 18. A lookup by list index therefore gives the same row as a lookup by ID.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Bots;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Bot outcome chances by skill difference, from -9 to 9. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class BotSkillLevels
    {
        /// <summary>
        /// Each read returns a separate list, so changes to it reach neither other reads nor
        /// JsonData. A caller looking up many rows should keep one result rather than read Data for
        /// each lookup.
        /// </summary>
        public List<BotSkillLevel> Data => JsonConvert.DeserializeObject<List<BotSkillLevel>>(JsonData);

        /// <summary>
        /// Only three columns change from row to row. OutChance falls by 2 per step, from 48 down
        /// to 12. FourChance rises by 1, from 0 to 18. SixChance stays 0 up to -3, then rises by 1
        /// from -2 until it reaches 12. ZeroChance 20, OneChance 20, TwoChance 10 and ThreeChance 5
        /// are the same in every row. Row totals are not fixed: 103 at -9, 100 at -6, and 97 from
        /// -3 upward (for example 30+20+20+10+5+9+3 at 0).
        /// </summary>
        public static readonly string JsonData =
                "[" + "{\"ID\":0,\"SkillDifference\":-9,\"OutChance\":48,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":0,\"SixChance\":0},"
                + "{\"ID\":1,\"SkillDifference\":-8,\"OutChance\":46,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":1,\"SixChance\":0},"
                + "{\"ID\":2,\"SkillDifference\":-7,\"OutChance\":44,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":2,\"SixChance\":0},"
                + "{\"ID\":3,\"SkillDifference\":-6,\"OutChance\":42,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":3,\"SixChance\":0},"
                + "{\"ID\":4,\"SkillDifference\":-5,\"OutChance\":40,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":4,\"SixChance\":0},"
                + "{\"ID\":5,\"SkillDifference\":-4,\"OutChance\":38,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":5,\"SixChance\":0},"
                + "{\"ID\":6,\"SkillDifference\":-3,\"OutChance\":36,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":6,\"SixChance\":0},"
                + "{\"ID\":7,\"SkillDifference\":-2,\"OutChance\":34,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":7,\"SixChance\":1},"
                + "{\"ID\":8,\"SkillDifference\":-1,\"OutChance\":32,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":8,\"SixChance\":2},"
                + "{\"ID\":9,\"SkillDifference\":0,\"OutChance\":30,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":9,\"SixChance\":3},"
                + "{\"ID\":10,\"SkillDifference\":1,\"OutChance\":28,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":10,\"SixChance\":4},"
                + "{\"ID\":11,\"SkillDifference\":2,\"OutChance\":26,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":11,\"SixChance\":5},"
                + "{\"ID\":12,\"SkillDifference\":3,\"OutChance\":24,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":12,\"SixChance\":6},"
                + "{\"ID\":13,\"SkillDifference\":4,\"OutChance\":22,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":13,\"SixChance\":7},"
                + "{\"ID\":14,\"SkillDifference\":5,\"OutChance\":20,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":14,\"SixChance\":8},"
                + "{\"ID\":15,\"SkillDifference\":6,\"OutChance\":18,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":15,\"SixChance\":9},"
                + "{\"ID\":16,\"SkillDifference\":7,\"OutChance\":16,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":16,\"SixChance\":10},"
                + "{\"ID\":17,\"SkillDifference\":8,\"OutChance\":14,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":17,\"SixChance\":11},"
                + "{\"ID\":18,\"SkillDifference\":9,\"OutChance\":12,\"ZeroChance\":20,\"OneChance\":20,\"TwoChance\":10,\"ThreeChance\":5,\"FourChance\":18,\"SixChance\":12}" + "]";
    }
}
