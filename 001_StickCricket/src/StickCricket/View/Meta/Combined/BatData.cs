/*
 * Pairs a logic-side Bat with its view-side Bat_Game so both can be passed around as one IMetaData
 * entry whose ID comes from the Bat.
 */
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.View.Meta.Game.Data.Bats;

namespace StickCricket.View.Meta.Combined
{
    public class BatData : IMetaData
    {
        public readonly Bat         Data;
        public readonly Bat_Game    GameData;
        
        public BatData(Bat data,Bat_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
