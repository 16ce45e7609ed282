/*
 * Embeds the bot skill entries as JSON and deserializes them into BotSkill_Game objects.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class BotSkills_Game 
    {
        public static List<View.Meta.Game.Data.Bots.BotSkill_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Bots.BotSkill_Game>> (JsonData);
        
        /// <summary>
        /// Nineteen entries with IDs 0 through 18. Each entry carries only an ID, so any other
        /// BotSkill_Game members keep whatever values the type sets itself.
        /// </summary>
        public static readonly string JsonData =  
                                                  "[{\"ID\":0},{\"ID\":1},{\"ID\":2},{\"ID\":3},{\"ID\":4},{\"ID\":5},{\"ID\":6},{\"ID\":7},{\"ID\":8},{\"ID\":9},{\"ID\":10},{\"ID\":11},{\"ID\":12},{\"ID\":13},{\"ID\":14},{\"ID\":15},{\"ID\":16},{\"ID\":17},{\"ID\":18}]";
    }
}
