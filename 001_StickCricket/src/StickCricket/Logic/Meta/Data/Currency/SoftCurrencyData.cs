namespace StickCricket.Logic.Meta.Data.Currency
{
    /// <summary>
    /// A soft currency pack bought with hard currency.
    /// </summary>
    public class SoftCurrencyData
    {
        public uint ID;
        public string Label;
        public uint Quantity;
        public uint Cost;
    }
}
