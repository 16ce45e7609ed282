namespace StickCricket.Logic.Meta.Data.Currency
{
    /// <summary>
    /// A hard currency pack bought through the store with ProductID.
    /// </summary>
    public class HardCurrencyData
    {
        public uint ID;
        public string Label;
        public string ProductID;
        public uint Quantity;
    }
}
