/*
 * Card table kept as embedded JSON and deserialized by Json.NET into Card objects. For Bat rows,
 * ItemID matches an ID in the Bats table; for Bowler rows, it matches an ID in the Bowlers table.
 * ItemID alone repeats across types: ItemID 3 is both Heavy Bat and Fast Bowler, so only ItemID
 * together with Type names one item. The seven bat cards come first and the twelve bowler cards
 * after them, so list position does not follow ID.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Cards;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Cards table: bowler cards share the bowler's ID, bat cards are the bat's ID plus 100. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class Cards
    {
        /// <summary>
        /// Each read is a fresh parse, so edits to the returned cards stay in that list only.
        /// </summary>
        public List<Card> Data => JsonConvert.DeserializeObject<List<Card>>(JsonData);

        /// <summary>
        /// Card text repeats its source table. Power Bat (ID 106, ItemID 6) reads Special shot:
        /// Ramp, which is the SpecialShot of Bats row 6. Bowler cards copy Name and Description
        /// from Bowlers, so renaming there needs a matching edit here. Bowler unlock levels follow
        /// rarity: Common 1, Rare 2 to 3, Epic 4 to 5. Bat unlock levels do not: Heavy Bat is
        /// Common at level 2, while Long Handle Bat is Rare at level 1.
        /// </summary>
        public static readonly string JsonData =
                "[" + "{\"ID\":101,\"ItemID\":1,\"Name\":\"Classic Bat\",\"Description\":\"Special shot: None\",\"Type\":\"Bat\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":102,\"ItemID\":2,\"Name\":\"Light Bat\",\"Description\":\"Special shot: Scoop\",\"Type\":\"Bat\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":103,\"ItemID\":3,\"Name\":\"Heavy Bat\",\"Description\":\"Special shot: Reverse Sweep\",\"Type\":\"Bat\",\"Rarity\":\"Common\",\"UnlockLevel\":2},"
                + "{\"ID\":104,\"ItemID\":4,\"Name\":\"Long Handle Bat\",\"Description\":\"Special shot: Lofted Drive\",\"Type\":\"Bat\",\"Rarity\":\"Rare\",\"UnlockLevel\":1},"
                + "{\"ID\":105,\"ItemID\":5,\"Name\":\"Short Handle Bat\",\"Description\":\"Special shot: Pull Shot\",\"Type\":\"Bat\",\"Rarity\":\"Rare\",\"UnlockLevel\":3},"
                + "{\"ID\":106,\"ItemID\":6,\"Name\":\"Power Bat\",\"Description\":\"Special shot: Ramp\",\"Type\":\"Bat\",\"Rarity\":\"Epic\",\"UnlockLevel\":4},"
                + "{\"ID\":107,\"ItemID\":7,\"Name\":\"Master Bat\",\"Description\":\"Special shot: Helicopter\",\"Type\":\"Bat\",\"Rarity\":\"Epic\",\"UnlockLevel\":5},"
                + "{\"ID\":1,\"ItemID\":1,\"Name\":\"Slow Coach\",\"Description\":\"Slow bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":2,\"ItemID\":2,\"Name\":\"Medium Pacer\",\"Description\":\"Medium pace bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":3,\"ItemID\":3,\"Name\":\"Fast Bowler\",\"Description\":\"Fast bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":4,\"ItemID\":4,\"Name\":\"Finger Spinner\",\"Description\":\"Finger spinner\",\"Type\":\"Bowler\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":5,\"ItemID\":5,\"Name\":\"Gentle Giant\",\"Description\":\"Slow bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":6,\"ItemID\":6,\"Name\":\"Line Keeper\",\"Description\":\"Medium pace bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Common\",\"UnlockLevel\":1},"
                + "{\"ID\":7,\"ItemID\":7,\"Name\":\"Away Swinger\",\"Description\":\"Fast outswing bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Rare\",\"UnlockLevel\":2},"
                + "{\"ID\":8,\"ItemID\":8,\"Name\":\"Express Pace\",\"Description\":\"Fast bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Rare\",\"UnlockLevel\":2},"
                + "{\"ID\":9,\"ItemID\":9,\"Name\":\"Wrist Wizard\",\"Description\":\"Wrist spinner\",\"Type\":\"Bowler\",\"Rarity\":\"Rare\",\"UnlockLevel\":3},"
                + "{\"ID\":10,\"ItemID\":10,\"Name\":\"Late Inswinger\",\"Description\":\"Fast inswing bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Rare\",\"UnlockLevel\":3},"
                + "{\"ID\":11,\"ItemID\":11,\"Name\":\"Leg Breaker\",\"Description\":\"Wrist spinner\",\"Type\":\"Bowler\",\"Rarity\":\"Epic\",\"UnlockLevel\":4},"
                + "{\"ID\":12,\"ItemID\":12,\"Name\":\"Storm Swinger\",\"Description\":\"Fast outswing bowler\",\"Type\":\"Bowler\",\"Rarity\":\"Epic\",\"UnlockLevel\":5}" + "]";
    }
}
