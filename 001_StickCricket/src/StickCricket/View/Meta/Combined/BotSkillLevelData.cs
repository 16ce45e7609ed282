/*
 * Pairs a logic-side BotSkillLevel with its view-side BotSkill_Game as one IMetaData entry, whose
 * ID is taken from the BotSkillLevel.
 */
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Meta.Data.Bots;
using StickCricket.View.Meta.Game.Data.Bots; 

namespace StickCricket.View.Meta.Combined
{
    public class BotSkillLevelData : IMetaData
    {
        public readonly BotSkillLevel Data;
        public readonly BotSkill_Game GameData;
        
        public BotSkillLevelData(BotSkillLevel data,BotSkill_Game gameData)
        {
            Data = data;
            GameData = gameData;
        }

        public uint ID => Data.ID;
    }
}
