/*
 * View-side entry for a bot skill, holding only the ID given at construction.
 */
using StickCricket.Logic.Meta.Data;

namespace StickCricket.View.Meta.Game.Data.Bots
{
    public class BotSkill_Game : IMetaData
    {
        public uint ID { get; private set; }
                
        public BotSkill_Game(uint id)
        {
            ID = id;
        }
    }
}
