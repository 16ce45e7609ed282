/*
 * Pairs a logic-side Stadium with its view-side Stadium_Game so both travel as one IMetaData
 * entry, whose ID is taken from the Stadium.
 */
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Stadiums;
using StickCricket.View.Meta.Game.Data.Stadiums;

namespace StickCricket.View.Meta.Combined
{
    public class StadiumData : IMetaData
    {
        public readonly Stadium         Data;
        public readonly Stadium_Game    GameData;
        
        public StadiumData(Stadium data,Stadium_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
