/*
 * Keeps the player's consumable balances in the ConsumablesDataModel taken from player data once
 * at construction. It reports every add and every successful subtract through static events shared
 * by all instances. Globals hooks PlayerData.Save to ConsumablesChanged, so each such change is
 * saved.
 */
using StickCricket.Logic.Data;
using PriveZa.Data;
using System;

namespace StickCricket.Logic.Consumables
{
    public class ConsumableManager
    {
        public static Action<ConsumableType, int> ConsumableAdded;
        public static Action<ConsumableType, int> ConsumableSubtracted;
        public static Action ConsumablesChanged;
        ConsumablesDataModel ConsumablesModel;
        public ConsumableManager(IPlayerData data)
        {
            ConsumablesModel = data.GetDataModel<ConsumablesDataModel>();                        
        }

        public void AddConsumable(ConsumableType type, int amount)
        {
            ConsumablesModel.Consumables[type].Value += amount;

            ConsumablesChanged?.Invoke();
            ConsumableAdded?.Invoke(type, amount);
        }

        public bool SubtractConsumable(ConsumableType type, int amount)
        {
            // A subtract larger than the balance changes nothing and fires no event: holding 30
            // and subtracting 50 returns false, and 30 remains.
            if(ConsumablesModel.Consumables[type].Value < amount)
            {
                return false;
            }

            ConsumablesModel.Consumables[type].Value -= amount;

            ConsumablesChanged?.Invoke();
            ConsumableSubtracted?.Invoke(type, amount);

            return true;
        }

        public int GetConsumableAmount(ConsumableType type) 
        {
            return ConsumablesModel.Consumables[type].Value;
        }
    }
}
