using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Currency;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Shop prices of the boxes that can be bought. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class BoxCurrency
    {
        public List<BoxCurrencyData> Data => JsonConvert.DeserializeObject<List<BoxCurrencyData>>(JsonData);

        public static readonly string JsonData =
                "[" + "{\"ID\":1,\"Type\":\"Buy1\",\"Currency\":\"SoftCurrency\",\"Cost\":500,\"IsActive\":true},"
                + "{\"ID\":2,\"Type\":\"Buy2\",\"Currency\":\"HardCurrency\",\"Cost\":10,\"IsActive\":true},"
                + "{\"ID\":3,\"Type\":\"Buy3\",\"Currency\":\"HardCurrency\",\"Cost\":25,\"IsActive\":true}" + "]";
    }
}
