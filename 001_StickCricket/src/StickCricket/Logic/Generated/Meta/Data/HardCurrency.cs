using System.Collections.Generic;
using Newtonsoft.Json;
using StickCricket.Logic.Meta.Data.Currency;

namespace StickCricket.Logic.Generated.Meta.Data
{
    /// <summary>
    /// Hard currency packs sold through the store; IDs match the shop icons. Every read of Data parses the JSON again and returns a new list.
    /// </summary>
    public class HardCurrency
    {
        public List<HardCurrencyData> Data => JsonConvert.DeserializeObject<List<HardCurrencyData>>(JsonData);

        public static readonly string JsonData =
                "[" + "{\"ID\":0,\"Label\":\"20 Gems\",\"ProductID\":\"hard_currency_1\",\"Quantity\":20},"
                + "{\"ID\":1,\"Label\":\"60 Gems\",\"ProductID\":\"hard_currency_2\",\"Quantity\":60},"
                + "{\"ID\":2,\"Label\":\"130 Gems\",\"ProductID\":\"hard_currency_3\",\"Quantity\":130},"
                + "{\"ID\":3,\"Label\":\"280 Gems\",\"ProductID\":\"hard_currency_4\",\"Quantity\":280},"
                + "{\"ID\":4,\"Label\":\"600 Gems\",\"ProductID\":\"hard_currency_5\",\"Quantity\":600},"
                + "{\"ID\":5,\"Label\":\"1300 Gems\",\"ProductID\":\"hard_currency_6\",\"Quantity\":1300}" + "]";
    }
}
