/*
 * Embeds five stadium entries as JSON and deserializes them into Stadium_Game objects on each read
 * of Data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class Stadiums_Game 
    {
        public static List<View.Meta.Game.Data.Stadiums.Stadium_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Stadiums.Stadium_Game>> (JsonData);
        
        /// <summary>
        /// IDs 0 to 4 each equal their Level. Colour holds R, G, B and A components between 0 and
        /// 1, with alpha 1.0 in every entry.
        /// </summary>
        public static readonly string JsonData =  
                                                  "[{\"Level\":0,\"Colour\":{\"R\":0.0,\"G\":0.8156863,\"B\":1.0,\"A\":1.0},\"ID\":0},{\"Level\":1,\"Colour\":{\"R\":0.0,\"G\":1.0,\"B\":0.3879845,\"A\":1.0},\"ID\":1},{\"Level\":2,\"Colour\":{\"R\":1.0,\"G\":0.5615012,\"B\":0.0,\"A\":1.0},\"ID\":2},{\"Level\":3,\"Colour\":{\"R\":1.0,\"G\":0.0,\"B\":0.9964247,\"A\":1.0},\"ID\":3},{\"Level\":4,\"Colour\":{\"R\":0.0,\"G\":0.4509163,\"B\":1.0,\"A\":1.0},\"ID\":4}]";
    }
}
