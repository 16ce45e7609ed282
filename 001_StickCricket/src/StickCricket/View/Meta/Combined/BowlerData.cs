/*
 * Pairs a logic-side Bowler with its view-side Bowler_Game so both travel as one IMetaData entry
 * whose ID comes from the Bowler.
 */
using StickCricket.View.Meta.Game.Data.Bowlers;
using Bowler = StickCricket.Logic.Meta.Data.Bowlers.Bowler;

namespace StickCricket.View.Meta.Combined
{
    public class BowlerData : Logic.Meta.Data.IMetaData
    {
        public readonly Bowler       Data;
        public readonly Bowler_Game  GameData;
        
        public BowlerData(Bowler data,Bowler_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
