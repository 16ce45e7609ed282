/*
 * Stadium table kept as embedded JSON and deserialized by Json.NET into Stadium objects. IDs run
 * from 0 to 4, in rising order of TrophyUnlock: 0, 30, 80, 150 and 250.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Stadiums;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Stadiums table: the first is open from 0 trophies, later ones need trophies; each has an entry fee. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class Stadiums
    {
        /// <summary>
        /// Each read parses again and returns its own list.
        /// </summary>
        public List<Stadium> Data => JsonConvert.DeserializeObject<List<Stadium>>(JsonData);

        /// <summary>
        /// Trophy ranges overlap, because each stadium's TrophyUnlock is below the previous
        /// stadium's MaxTrophies; for example, County Ground opens at 30 while Village Green runs
        /// to 50. Prize minus EntryFee grows from 60 to 2500. DefaultBotCardLevel is ID plus 1, and
        /// BotStadiumModifier runs 0, 0, 1, 1, 2. TimingFeedback is true only for Village Green.
        /// Win and loss trophies, sweep modifiers and score distances are the same in every row.
        /// </summary>
        public static readonly string JsonData =
                "[" + "{\"ID\":0,\"Name\":\"Village Green\",\"EntryFee\":40,\"Prize\":100,\"MaxTrophies\":50,\"TrophyUnlock\":0,\"TrophiesWin\":10,\"TrophiesLoss\":5,\"FirstSweepModifier\":1,\"SecondSweepModifier\":2,\"DistanceForScore1\":10.0,\"DistanceForScore2\":20.0,\"DistanceForScore3\":30.0,\"DefaultBotCardLevel\":1,\"BotStadiumModifier\":0,\"TimingFeedback\":true},"
                + "{\"ID\":1,\"Name\":\"County Ground\",\"EntryFee\":100,\"Prize\":250,\"MaxTrophies\":100,\"TrophyUnlock\":30,\"TrophiesWin\":10,\"TrophiesLoss\":5,\"FirstSweepModifier\":1,\"SecondSweepModifier\":2,\"DistanceForScore1\":10.0,\"DistanceForScore2\":20.0,\"DistanceForScore3\":30.0,\"DefaultBotCardLevel\":2,\"BotStadiumModifier\":0,\"TimingFeedback\":false},"
                + "{\"ID\":2,\"Name\":\"City Oval\",\"EntryFee\":300,\"Prize\":700,\"MaxTrophies\":175,\"TrophyUnlock\":80,\"TrophiesWin\":10,\"TrophiesLoss\":5,\"FirstSweepModifier\":1,\"SecondSweepModifier\":2,\"DistanceForScore1\":10.0,\"DistanceForScore2\":20.0,\"DistanceForScore3\":30.0,\"DefaultBotCardLevel\":3,\"BotStadiumModifier\":1,\"TimingFeedback\":false},"
                + "{\"ID\":3,\"Name\":\"National Stadium\",\"EntryFee\":800,\"Prize\":1800,\"MaxTrophies\":275,\"TrophyUnlock\":150,\"TrophiesWin\":10,\"TrophiesLoss\":5,\"FirstSweepModifier\":1,\"SecondSweepModifier\":2,\"DistanceForScore1\":10.0,\"DistanceForScore2\":20.0,\"DistanceForScore3\":30.0,\"DefaultBotCardLevel\":4,\"BotStadiumModifier\":1,\"TimingFeedback\":false},"
                + "{\"ID\":4,\"Name\":\"Grand Arena\",\"EntryFee\":2000,\"Prize\":4500,\"MaxTrophies\":400,\"TrophyUnlock\":250,\"TrophiesWin\":10,\"TrophiesLoss\":5,\"FirstSweepModifier\":1,\"SecondSweepModifier\":2,\"DistanceForScore1\":10.0,\"DistanceForScore2\":20.0,\"DistanceForScore3\":30.0,\"DefaultBotCardLevel\":5,\"BotStadiumModifier\":2,\"TimingFeedback\":false}" + "]";
    }
}
