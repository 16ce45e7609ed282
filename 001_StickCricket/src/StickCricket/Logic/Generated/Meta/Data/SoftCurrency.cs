using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Currency;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Soft currency packs bought with hard currency; IDs match the shop icons. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class SoftCurrency
    {
        public List<SoftCurrencyData> Data => JsonConvert.DeserializeObject<List<SoftCurrencyData>>(JsonData);

        public static readonly string JsonData =
                "[" + "{\"ID\":0,\"Label\":\"Handful of Coins\",\"Quantity\":500,\"Cost\":5},"
                + "{\"ID\":1,\"Label\":\"Bag of Coins\",\"Quantity\":1200,\"Cost\":10},"
                + "{\"ID\":2,\"Label\":\"Chest of Coins\",\"Quantity\":3500,\"Cost\":25}" + "]";
    }
}
