using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Bats;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Bats table, one row per bat ID. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class Bats
    {
        public List<Bat> Data => JsonConvert.DeserializeObject<List<Bat>>(JsonData);

        public static readonly string JsonData =
                "[" + "{\"ID\":1,\"SpecialShot\":\"None\"},"
                + "{\"ID\":2,\"SpecialShot\":\"Scoop\"},"
                + "{\"ID\":3,\"SpecialShot\":\"Reverse Sweep\"},"
                + "{\"ID\":4,\"SpecialShot\":\"Lofted Drive\"},"
                + "{\"ID\":5,\"SpecialShot\":\"Pull Shot\"},"
                + "{\"ID\":6,\"SpecialShot\":\"Ramp\"},"
                + "{\"ID\":7,\"SpecialShot\":\"Helicopter\"}" + "]";
    }
}
