/*
 * Declares the consumable kinds and the contract a consumable data model meets: a kind, a name, a
 * value that can be set, and Clone.
 */
using PriveZa.Data;
using System;

using UnityEngine;

namespace StickCricket.Logic.Consumables
{
    [Serializable]
    public enum ConsumableType
    {
        SoftCurrency,
        Trophies,
        HardCurrency
    }

    public interface IConsumable : IDataModel
    {
        public ConsumableType ConsumableType { get; }

        public string Name { get; }

        public int Value { get; set; }

        public IConsumable Clone();
    }
}
