/*
 * Builds a new consumable object for a ConsumableType; each starts with a Value of zero through
 * its public parameterless constructor.
 */
using System;

namespace StickCricket.Logic.Consumables
{
    public static class ConsumableFactory
    {
        public static IConsumable Create(ConsumableType type)
        {
            switch (type)
            {
                case ConsumableType.SoftCurrency:
                    return new SoftCurrency();
                case ConsumableType.Trophies:
                    return new Trophies();
                case ConsumableType.HardCurrency:
                    return new HardCurrency();
                // Any value without a case here throws.
                default:
                    throw new Exception("Couldnt Find Consumable Type");
            }
        }
    }
}
