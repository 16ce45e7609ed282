/*
 * Holds the bat table as an embedded JSON array and turns it into a list of Bat_Game when asked.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class Bats_Game 
    {
        /// <summary>
        /// Each read parses JsonData again and returns a new list, so callers can change the list
        /// freely but should cache it if they read it often.
        /// </summary>
        public static List<View.Meta.Game.Data.Bats.Bat_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Bats.Bat_Game>> (JsonData);
        
        public static readonly string JsonData =  
                                                  "[{\"BatMaterial\":0,\"SpecialBattingAction\":0,\"ID\":1},{\"BatMaterial\":1,\"SpecialBattingAction\":6,\"ID\":2},{\"BatMaterial\":2,\"SpecialBattingAction\":7,\"ID\":3},{\"BatMaterial\":3,\"SpecialBattingAction\":5,\"ID\":4},{\"BatMaterial\":4,\"SpecialBattingAction\":1,\"ID\":5},{\"BatMaterial\":5,\"SpecialBattingAction\":4,\"ID\":6},{\"BatMaterial\":6,\"SpecialBattingAction\":8,\"ID\":7}]";
    }
}
