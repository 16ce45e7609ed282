/*
 * Stores per-outcome chance values for an AI skill level. All of them start at zero and have to be
 * set after construction. Only the ID is serialised, and FromBytes returns the entry stored under
 * that ID in AllAISkillData.AISkillData rather than building a new object. Both sides must
 * therefore hold the same table for a round trip to give the same chances.
 */
using StickCricket.Logic.Generated.Game.Data;
using StickCricket.Logic;
using Tech.Networking;

namespace StickCricket.Logic.Game.Data{
    public class AISkillData : GameDataItem{
        public AISkillData(int id, string name) : base(id, name){
            Chance_W = 0;
            Chance_0 = 0;
            Chance_1 = 0;
            Chance_2 = 0;
            Chance_3 = 0;
            Chance_4 = 0;
            Chance_6 = 0;
        }

        public int Chance_W { get; set; }
        public int Chance_0 { get; set;}
        public int Chance_1 { get; set;}
        public int Chance_2 { get; set;}
        public int Chance_3 { get; set;}
        public int Chance_4 { get; set;}
        public int Chance_6 { get; set;}
        public byte[] ToBytes(){
            PayloadWriter writer = new PayloadWriter();
            writer.Put(ID);
            return writer.GetPayload();
        }

        public static AISkillData FromBytes(byte[] bytes){
            PayloadReader reader = new PayloadReader(bytes);
            int _id = reader.GetInt();
            return AllAISkillData.AISkillData[_id];
        }
    }
}
