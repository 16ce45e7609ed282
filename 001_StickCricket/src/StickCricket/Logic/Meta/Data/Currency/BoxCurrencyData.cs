using StickCricket.Logic.Consumables;
using StickCricket.Logic.Meta.Data.Boxes;

namespace StickCricket.Logic.Meta.Data.Currency
{
    /// <summary>
    /// The shop price of a box type, in the given currency.
    /// </summary>
    public class BoxCurrencyData
    {
        public uint ID;
        public BoxTypes Type;
        public ConsumableType Currency;
        public uint Cost;
        public bool IsActive;
    }
}
