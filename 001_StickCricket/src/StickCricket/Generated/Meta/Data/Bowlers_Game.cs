/*
 * Embeds the bowler table as a JSON string and deserializes it into Bowler_Game objects each time
 * Data is read. Each entry ties an ID to a Style, an animation ID, a glow colour, a text colour
 * and a Character value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class Bowlers_Game 
    {
        /// <summary>
        /// Newtonsoft maps the JSON keys onto Bowler_Game members by name. Under the default
        /// settings, a key with no matching member is skipped, not reported.
        /// </summary>
        public static List<View.Meta.Game.Data.Bowlers.Bowler_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Bowlers.Bowler_Game>> (JsonData);
        
        /// <summary>
        /// Twelve entries, IDs 1 to 12, each with a distinct Character. BowlerAnimationID is
        /// quoted, so it arrives as a JSON string, not a number. Colour components lie between 0
        /// and 1, alpha is 1.0 everywhere, and the glow colour is the same in all twelve entries.
        /// In this data each Style always pairs with the same animation ID: Style 0 appears at IDs
        /// 1 and 5, both with 503, and Style 2 appears at IDs 3 and 8, both with 501.
        /// </summary>
        public static readonly string JsonData =  
                                                  "[{\"Style\":0,\"BowlerAnimationID\":\"503\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"Character\":6,\"ID\":1},{\"Style\":1,\"BowlerAnimationID\":\"502\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":5,\"ID\":2},{\"Style\":2,\"BowlerAnimationID\":\"501\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":1,\"ID\":3},{\"Style\":3,\"BowlerAnimationID\":\"504\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":7,\"ID\":4},{\"Style\":0,\"BowlerAnimationID\":\"503\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.254901975,\"G\":0.254901975,\"B\":0.254901975,\"A\":1.0},\"Character\":13,\"ID\":5},{\"Style\":1,\"BowlerAnimationID\":\"502\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.1254902,\"G\":0.1254902,\"B\":0.1254902,\"A\":1.0},\"Character\":4,\"ID\":6},{\"Style\":6,\"BowlerAnimationID\":\"501\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":3,\"ID\":7},{\"Style\":2,\"BowlerAnimationID\":\"501\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":0,\"ID\":8},{\"Style\":4,\"BowlerAnimationID\":\"505\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":9,\"ID\":9},{\"Style\":5,\"BowlerAnimationID\":\"501\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.101960793,\"G\":0.101960793,\"B\":0.101960793,\"A\":1.0},\"Character\":2,\"ID\":10},{\"Style\":4,\"BowlerAnimationID\":\"505\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":8,\"ID\":11},{\"Style\":6,\"BowlerAnimationID\":\"501\",\"BowlerGlowColour\":{\"R\":0.117647059,\"G\":0.117647059,\"B\":0.117647059,\"A\":1.0},\"BowlerTextColour\":{\"R\":0.117647067,\"G\":0.117647067,\"B\":0.117647067,\"A\":1.0},\"Character\":14,\"ID\":12}]";
    }
}
