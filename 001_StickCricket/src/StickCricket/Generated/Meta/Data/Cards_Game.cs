/*
 * Embeds the card table as JSON and deserializes it into Card_Game objects, one per entry, on
 * every read of Data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class Cards_Game 
    {
        public static List<View.Meta.Game.Data.Cards.Card_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Cards.Card_Game>> (JsonData);
        
        /// <summary>
        /// Nineteen entries, not sorted by ID: 101 to 107 come first, with 104 second, and then 1
        /// to 12, so a card's list position is not its ID. The collected visuals and the
        /// uncollected visuals each use every value from 0 to 18 exactly once. The two match except
        /// for IDs 5, 10, 11 and 12; for example, ID 5 uses 7 when collected and 10 when not.
        /// </summary>
        public static readonly string JsonData =  
                                                  "[{\"CardVisualCollected\":0,\"CardVisualUnCollected\":0,\"ID\":101},{\"CardVisualCollected\":3,\"CardVisualUnCollected\":3,\"ID\":104},{\"CardVisualCollected\":1,\"CardVisualUnCollected\":1,\"ID\":102},{\"CardVisualCollected\":2,\"CardVisualUnCollected\":2,\"ID\":103},{\"CardVisualCollected\":4,\"CardVisualUnCollected\":4,\"ID\":105},{\"CardVisualCollected\":5,\"CardVisualUnCollected\":5,\"ID\":106},{\"CardVisualCollected\":6,\"CardVisualUnCollected\":6,\"ID\":107},{\"CardVisualCollected\":14,\"CardVisualUnCollected\":14,\"ID\":1},{\"CardVisualCollected\":11,\"CardVisualUnCollected\":11,\"ID\":2},{\"CardVisualCollected\":12,\"CardVisualUnCollected\":12,\"ID\":3},{\"CardVisualCollected\":13,\"CardVisualUnCollected\":13,\"ID\":4},{\"CardVisualCollected\":7,\"CardVisualUnCollected\":10,\"ID\":5},{\"CardVisualCollected\":15,\"CardVisualUnCollected\":15,\"ID\":6},{\"CardVisualCollected\":16,\"CardVisualUnCollected\":16,\"ID\":7},{\"CardVisualCollected\":17,\"CardVisualUnCollected\":17,\"ID\":8},{\"CardVisualCollected\":18,\"CardVisualUnCollected\":18,\"ID\":9},{\"CardVisualCollected\":8,\"CardVisualUnCollected\":7,\"ID\":10},{\"CardVisualCollected\":9,\"CardVisualUnCollected\":8,\"ID\":11},{\"CardVisualCollected\":10,\"CardVisualUnCollected\":9,\"ID\":12}]";
    }
}
