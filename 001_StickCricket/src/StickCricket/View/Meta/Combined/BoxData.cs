/*
 * Pairs a logic-side Box with its view-side Box_Game so both travel as one IMetaData entry whose
 * ID comes from the Box.
 */
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Boxes;
using StickCricket.View.Meta.Game.Data.Boxes;

namespace StickCricket.View.Meta.Combined
{
    public class BoxData : IMetaData
    {
        public readonly Box Data;
        public readonly Box_Game GameData;
        
        public BoxData(Box data,Box_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
