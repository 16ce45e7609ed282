/*
 * Holds the player's currency and trophy counts as one consumable object per type, each made by
 * ConsumableFactory. A new model starts with 5000 soft currency and 20 hard currency, and trophies
 * keep the factory's starting value. Saves store each entry as the enum name followed by the
 * consumable's own data.
 */
using System.Collections.Generic;
using StickCricket.Logic.Consumables;
using PriveZa.Data;

namespace StickCricket.Logic.Data
{
    public class ConsumablesDataModel : BaseDataModel
    {
        public override int Version => 3;

        public Dictionary<ConsumableType, IConsumable> Consumables = new Dictionary<ConsumableType, IConsumable>();

        public ConsumablesDataModel()
        {
            Consumables.Add(ConsumableType.SoftCurrency, ConsumableFactory.Create(ConsumableType.SoftCurrency));
            Consumables.Add(ConsumableType.Trophies, ConsumableFactory.Create(ConsumableType.Trophies));
            Consumables.Add(ConsumableType.HardCurrency, ConsumableFactory.Create(ConsumableType.HardCurrency)); 

            Consumables[ConsumableType.SoftCurrency].Value = 5000;
            Consumables[ConsumableType.HardCurrency].Value = 20;
        }

        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);
            
            serialiser.WriteInt(Consumables.Count, string.Empty);
            foreach (var consumable in Consumables)
            {
                // The enum name is written instead of its number, so renaming a ConsumableType
                // member breaks loading, because Enum.Parse throws on an unknown name.
                serialiser.WriteString(consumable.Key.ToString(), string.Empty);
                consumable.Value.Serialise(serialiser);
            }
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);
            
            // Clearing drops the constructor defaults, so a type missing from the save is also
            // missing after loading.
            Consumables.Clear();
            int consumableCount = deserialiser.ReadInt(string.Empty);
            for (var i = 0; i < consumableCount; i++)
            {
                var key = (ConsumableType)System.Enum.Parse(typeof(ConsumableType), deserialiser.ReadString(string.Empty));
                var consumable = ConsumableFactory.Create(key);
                consumable.Deserialise(deserialiser);
                Consumables.Add(key, consumable);
            }
        }
    }
}
