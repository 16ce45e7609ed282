/*
 * Bowler table kept as embedded JSON and deserialized by Json.NET into Bowler objects. IDs run
 * from 1 to 12 and match the bowler rows of the Cards table, which repeat each Name and
 * Description. Every row lists five delivery IDs, and several bowlers share a whole set: 1 and 5,
 * 2 and 6, 3 and 8, 7 and 12, 9 and 11.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Bowlers;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Bowlers table, one row per bowler ID. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class Bowlers
    {
        /// <summary>
        /// Parses again on each read, so two reads give separate lists; keep one result when
        /// looking up several bowlers.
        /// </summary>
        public List<Bowler> Data => JsonConvert.DeserializeObject<List<Bowler>>(JsonData);

        /// <summary>
        /// Single delivery IDs are also shared across bowlers. 6 ends the sets of 3, 7, 8 and 12;
        /// 22 appears for 1, 4 and 5; 23 appears for 1, 5, 9 and 11. Changing one of these
        /// deliveries therefore affects all of those bowlers. BowlerAccuracy is always one of the
        /// strings High, Medium or Low.
        /// </summary>
        public static readonly string JsonData =
                "[" + "{\"ID\":1,\"Name\":\"Slow Coach\",\"Description\":\"Slow bowler\",\"BowlerAccuracy\":\"High\",\"SpecialDescription\":\"Slower ball\",\"DeliveryIDs\":[19,20,21,22,23]},"
                + "{\"ID\":2,\"Name\":\"Medium Pacer\",\"Description\":\"Medium pace bowler\",\"BowlerAccuracy\":\"High\",\"SpecialDescription\":\"Cutter\",\"DeliveryIDs\":[14,15,16,17,18]},"
                + "{\"ID\":3,\"Name\":\"Fast Bowler\",\"Description\":\"Fast bowler\",\"BowlerAccuracy\":\"Medium\",\"SpecialDescription\":\"Yorker\",\"DeliveryIDs\":[2,3,4,5,6]},"
                + "{\"ID\":4,\"Name\":\"Finger Spinner\",\"Description\":\"Finger spinner\",\"BowlerAccuracy\":\"High\",\"SpecialDescription\":\"Arm ball\",\"DeliveryIDs\":[24,25,26,27,22]},"
                + "{\"ID\":5,\"Name\":\"Gentle Giant\",\"Description\":\"Slow bowler\",\"BowlerAccuracy\":\"High\",\"SpecialDescription\":\"Flipper\",\"DeliveryIDs\":[19,20,21,22,23]},"
                + "{\"ID\":6,\"Name\":\"Line Keeper\",\"Description\":\"Medium pace bowler\",\"BowlerAccuracy\":\"High\",\"SpecialDescription\":\"Bouncer\",\"DeliveryIDs\":[14,15,16,17,18]},"
                + "{\"ID\":7,\"Name\":\"Away Swinger\",\"Description\":\"Fast outswing bowler\",\"BowlerAccuracy\":\"Medium\",\"SpecialDescription\":\"Outswinging yorker\",\"DeliveryIDs\":[10,11,12,13,6]},"
                + "{\"ID\":8,\"Name\":\"Express Pace\",\"Description\":\"Fast bowler\",\"BowlerAccuracy\":\"Low\",\"SpecialDescription\":\"Bouncer\",\"DeliveryIDs\":[2,3,4,5,6]},"
                + "{\"ID\":9,\"Name\":\"Wrist Wizard\",\"Description\":\"Wrist spinner\",\"BowlerAccuracy\":\"Medium\",\"SpecialDescription\":\"Googly\",\"DeliveryIDs\":[28,29,30,31,23]},"
                + "{\"ID\":10,\"Name\":\"Late Inswinger\",\"Description\":\"Fast inswing bowler\",\"BowlerAccuracy\":\"Medium\",\"SpecialDescription\":\"Inswinging yorker\",\"DeliveryIDs\":[7,8,9,2,3]},"
                + "{\"ID\":11,\"Name\":\"Leg Breaker\",\"Description\":\"Wrist spinner\",\"BowlerAccuracy\":\"Low\",\"SpecialDescription\":\"Googly\",\"DeliveryIDs\":[28,29,30,31,23]},"
                + "{\"ID\":12,\"Name\":\"Storm Swinger\",\"Description\":\"Fast outswing bowler\",\"BowlerAccuracy\":\"Low\",\"SpecialDescription\":\"Late outswinger\",\"DeliveryIDs\":[10,11,12,13,6]}" + "]";
    }
}
