/*
 * Embeds the uniform entries as JSON and deserializes them into Uniform_Game objects on each read
 * of Data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class Uniforms_Game 
    {
        public static List<View.Meta.Game.Data.Uniforms.Uniform_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Uniforms.Uniform_Game>> (JsonData);
        
        /// <summary>
        /// Twenty entries that carry only an ID, in four blocks of five: 101–105, 201–205, 301–305
        /// and 401–405.
        /// </summary>
        public static readonly string JsonData =  
                                                  "[{\"ID\":101},{\"ID\":102},{\"ID\":103},{\"ID\":104},{\"ID\":105},{\"ID\":201},{\"ID\":202},{\"ID\":203},{\"ID\":204},{\"ID\":205},{\"ID\":301},{\"ID\":302},{\"ID\":303},{\"ID\":304},{\"ID\":305},{\"ID\":401},{\"ID\":402},{\"ID\":403},{\"ID\":404},{\"ID\":405}]";
    }
}
