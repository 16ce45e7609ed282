/*
 * Lists box kinds, with Free at 0 and Runs at 5, in a different order from GachaSprites.
 */
using System;

namespace StickCricket.Logic.Meta.Data.Boxes
{
    [Serializable]
    public enum BoxTypes
    {
        Free,
        Win1,
        Win2,
        Win3,
        Win4,
        Runs,
        Buy1,
        Buy2,
        Buy3
    }
}
