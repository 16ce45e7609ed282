/*
 * Looks up box definitions by type, building a fresh Boxes collection on every call.
 */
using System.Collections.Generic;
using StickCricket.Logic.Generated.Meta.Data;
using StickCricket.Logic.Meta.Data.Boxes;

namespace StickCricket.Meta.Gacha
{
    public static class GachaUtility
    {
        public static Box GetBox(BoxTypes type, int level)
        {
            var boxes = new Boxes();
            List<Box> boxesOfType = boxes.Data.FindAll(x => type == x.BoxType);
            // Box levels are one higher than the level passed in, so level 0 finds the Level 1
            // box; the result is null when none matches.
            return boxesOfType.Find(x => x.Level == level + 1);
        }

        public static Box GetABoxOfType(BoxTypes type)
        {
            var boxes = new Boxes();
            List<Box> boxesOfType = boxes.Data.FindAll(x => type == x.BoxType);            
            // Returns the first box of the type; at least one such box must exist.
            return boxesOfType[0];
        }
    }
}
