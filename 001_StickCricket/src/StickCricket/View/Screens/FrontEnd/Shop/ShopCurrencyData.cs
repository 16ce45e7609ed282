/*
 * Holds one integer amount, set at construction and left public and writable.
 */
namespace StickCricket.View.Screens.FrontEnd.Shop
{
    public class ShopCurrencyData
    {
        public int Value;

        public ShopCurrencyData(int value)
        {
            Value = value;
        }
    }
}
