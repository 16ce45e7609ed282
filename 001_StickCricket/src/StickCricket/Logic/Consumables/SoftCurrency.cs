/*
 * Holds an amount of soft currency as a consumable that is also a versioned data model (version
 * 1), persisting only its integer Value after the base data.
 */
using System;

using PriveZa.Data;

namespace StickCricket.Logic.Consumables
{
    public class SoftCurrency : BaseDataModel, IConsumable
    {
        public SoftCurrency() { }

        private SoftCurrency(int value)
        {
            Value = value;
        }

        public override int Version
        {
            get { return 1; }
        }

        public ConsumableType ConsumableType
        {
            get{return ConsumableType.SoftCurrency;}
        }

        public string Name
        {
            get{return "Soft Currency";}
        }

        public int Value
        {
            get; set;
        }

        public IConsumable Clone()
        {
            return new SoftCurrency(Value);
        }

        /// <summary>
        /// Writes the base data first and then Value as one int under an empty key; Deserialise
        /// reads them back in that same order.
        /// </summary>
        public override void Serialise(ISerialiser serialiser)
        {
            base.Serialise(serialiser);
            serialiser.WriteInt(Value, string.Empty);
        }

        public override void Deserialise(IDeserialiser deserialiser)
        {
            base.Deserialise(deserialiser);
            Value = deserialiser.ReadInt(string.Empty);
        }
    }
}
