/*
 * Embeds the box table as JSON and deserializes it into a fresh list of Box_Game on every read of
 * Data. Each entry pairs an ID with a SpriteAsset number and a SpineSkinName string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using StickCricket;
// ReSharper disable InconsistentNaming

namespace StickCricket.Generated.Meta.Data
{
    public static class Boxes_Game 
    {
        /// <summary>
        /// Data is a property rather than a field, so it reads JsonData when called, after the
        /// static field has been set.
        /// </summary>
        public static List<View.Meta.Game.Data.Boxes.Box_Game> Data => 
            JsonConvert.DeserializeObject<List<View.Meta.Game.Data.Boxes.Box_Game>> (JsonData);
        
        /// <summary>
        /// Forty-six entries with IDs 0 to 45, in order. Apart from ID 0, the IDs run in blocks of
        /// five that share one skin: 1–5 free, 6–10 win1, 11–15 win2, 16–20 win3, 21–25 win4, 26–30
        /// runs, 31–35 buy1, 36–40 buy2 and 41–45 buy3. ID 0 is also win1. Each SpriteAsset value
        /// always appears with the same skin name, for example 5 with win1 and 3 with free.
        /// </summary>
        public static readonly string JsonData =  
                                                  "[{\"SpriteAsset\":5,\"SpineSkinName\":\"win1\",\"ID\":0},{\"SpriteAsset\":3,\"SpineSkinName\":\"free\",\"ID\":1},{\"SpriteAsset\":3,\"SpineSkinName\":\"free\",\"ID\":2},{\"SpriteAsset\":3,\"SpineSkinName\":\"free\",\"ID\":3},{\"SpriteAsset\":3,\"SpineSkinName\":\"free\",\"ID\":4},{\"SpriteAsset\":3,\"SpineSkinName\":\"free\",\"ID\":5},{\"SpriteAsset\":5,\"SpineSkinName\":\"win1\",\"ID\":6},{\"SpriteAsset\":5,\"SpineSkinName\":\"win1\",\"ID\":7},{\"SpriteAsset\":5,\"SpineSkinName\":\"win1\",\"ID\":8},{\"SpriteAsset\":5,\"SpineSkinName\":\"win1\",\"ID\":9},{\"SpriteAsset\":5,\"SpineSkinName\":\"win1\",\"ID\":10},{\"SpriteAsset\":6,\"SpineSkinName\":\"win2\",\"ID\":11},{\"SpriteAsset\":6,\"SpineSkinName\":\"win2\",\"ID\":12},{\"SpriteAsset\":6,\"SpineSkinName\":\"win2\",\"ID\":13},{\"SpriteAsset\":6,\"SpineSkinName\":\"win2\",\"ID\":14},{\"SpriteAsset\":6,\"SpineSkinName\":\"win2\",\"ID\":15},{\"SpriteAsset\":7,\"SpineSkinName\":\"win3\",\"ID\":16},{\"SpriteAsset\":7,\"SpineSkinName\":\"win3\",\"ID\":17},{\"SpriteAsset\":7,\"SpineSkinName\":\"win3\",\"ID\":18},{\"SpriteAsset\":7,\"SpineSkinName\":\"win3\",\"ID\":19},{\"SpriteAsset\":7,\"SpineSkinName\":\"win3\",\"ID\":20},{\"SpriteAsset\":8,\"SpineSkinName\":\"win4\",\"ID\":21},{\"SpriteAsset\":8,\"SpineSkinName\":\"win4\",\"ID\":22},{\"SpriteAsset\":8,\"SpineSkinName\":\"win4\",\"ID\":23},{\"SpriteAsset\":8,\"SpineSkinName\":\"win4\",\"ID\":24},{\"SpriteAsset\":8,\"SpineSkinName\":\"win4\",\"ID\":25},{\"SpriteAsset\":4,\"SpineSkinName\":\"runs\",\"ID\":26},{\"SpriteAsset\":4,\"SpineSkinName\":\"runs\",\"ID\":27},{\"SpriteAsset\":4,\"SpineSkinName\":\"runs\",\"ID\":28},{\"SpriteAsset\":4,\"SpineSkinName\":\"runs\",\"ID\":29},{\"SpriteAsset\":4,\"SpineSkinName\":\"runs\",\"ID\":30},{\"SpriteAsset\":0,\"SpineSkinName\":\"buy1\",\"ID\":31},{\"SpriteAsset\":0,\"SpineSkinName\":\"buy1\",\"ID\":32},{\"SpriteAsset\":0,\"SpineSkinName\":\"buy1\",\"ID\":33},{\"SpriteAsset\":0,\"SpineSkinName\":\"buy1\",\"ID\":34},{\"SpriteAsset\":0,\"SpineSkinName\":\"buy1\",\"ID\":35},{\"SpriteAsset\":1,\"SpineSkinName\":\"buy2\",\"ID\":36},{\"SpriteAsset\":1,\"SpineSkinName\":\"buy2\",\"ID\":37},{\"SpriteAsset\":1,\"SpineSkinName\":\"buy2\",\"ID\":38},{\"SpriteAsset\":1,\"SpineSkinName\":\"buy2\",\"ID\":39},{\"SpriteAsset\":1,\"SpineSkinName\":\"buy2\",\"ID\":40},{\"SpriteAsset\":2,\"SpineSkinName\":\"buy3\",\"ID\":41},{\"SpriteAsset\":2,\"SpineSkinName\":\"buy3\",\"ID\":42},{\"SpriteAsset\":2,\"SpineSkinName\":\"buy3\",\"ID\":43},{\"SpriteAsset\":2,\"SpineSkinName\":\"buy3\",\"ID\":44},{\"SpriteAsset\":2,\"SpineSkinName\":\"buy3\",\"ID\":45}]";
    }
}
