/*
 * Holds a trophy count as a consumable that is also a versioned data model (version 1), persisting
 * only its integer Value after the base data.
 */
using System;

using PriveZa.Data;

namespace StickCricket.Logic.Consumables
{
    public class Trophies : BaseDataModel, IConsumable
    {
        public Trophies() { }

        private Trophies(int value)
        {
            Value = value;
        }

        public override int Version
        {
            get { return 1; }
        }

        public ConsumableType ConsumableType
        {
            get{return ConsumableType.Trophies;}
        }

        public string Name
        {
            get{return "Trophies";}
        }

        public int Value
        {
            get; set;
        }

        /// <summary>
        /// Copies the current Value into a new instance through the private constructor, so later
        /// changes to either one leave the other as it was.
        /// </summary>
        public IConsumable Clone()
        {
            return new Trophies(Value);
        }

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
