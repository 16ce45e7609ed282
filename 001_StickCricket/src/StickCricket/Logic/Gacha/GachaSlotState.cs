/*
 * Lists four gacha slot states, from Empty at 0 to BoxReadyToOpen at 3.
 */
using StickCricket.Generated._Assets._Menus._Game;
using StickCricket.Logic.Meta.Data.Boxes;

using UnityEngine;

namespace StickCricket.Logic.Gacha
{
    public enum GachaSlotState
    {
        Empty,
        HasBoxNotUnlocking,
        UnlockingGacha,
        BoxReadyToOpen
    }
}
