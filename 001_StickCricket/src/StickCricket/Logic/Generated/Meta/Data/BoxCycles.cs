using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Boxes;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Order of box types handed to the slots, from ID 1. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class BoxCycles
    {
        public List<BoxCycle> Data => JsonConvert.DeserializeObject<List<BoxCycle>>(JsonData);

        public static readonly string JsonData =
                "[" + "{\"ID\":1,\"BoxType\":\"Win1\"},"
                + "{\"ID\":2,\"BoxType\":\"Win1\"},"
                + "{\"ID\":3,\"BoxType\":\"Win2\"},"
                + "{\"ID\":4,\"BoxType\":\"Win1\"},"
                + "{\"ID\":5,\"BoxType\":\"Win3\"},"
                + "{\"ID\":6,\"BoxType\":\"Win2\"},"
                + "{\"ID\":7,\"BoxType\":\"Win4\"},"
                + "{\"ID\":8,\"BoxType\":\"Win1\"}" + "]";
    }
}
