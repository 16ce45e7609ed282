/*
 * Chooses a score type for an AI from weighted chances in its skill data. SetAISkillData fills two
 * parallel arrays, ScoreChances and ScoreTypes, in the order wicket, 0, 1, 2, 3, 4, 6.
 * GetScoreType makes a weighted draw over them, and which outcomes are allowed depends on whether
 * the delivery carries a leave-shot or wrong-shot dismissal.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Generated.Game.Data;
using Tech.General;

namespace StickCricket.Logic.Game.AI
{
    public class AISkillAlgorithm
    {
        public AISkillData aiSkillRef;

        public int[] ScoreChances = new int[]
        {
            7
        };

        public ScoreType[] ScoreTypes = new ScoreType[]
        {

        };

        public AISkillAlgorithm(int botDataID)
        {
            Log.Info("Load bot with id " + botDataID);
            // The constructor always replaces the default arrays by calling SetAISkillData.
            SetAISkillData(AllAISkillData.AISkillData[botDataID]);
        }

        public void SetAISkillData(AISkillData aiSkillData)
        {
            aiSkillRef = aiSkillData;

            // Index i here must match index i in ScoreTypes, because GetScoreType walks both
            // arrays with the same counter.
            ScoreChances = new int[]
            {
                (int)aiSkillData.Chance_W,
                (int)aiSkillData.Chance_0,
                (int)aiSkillData.Chance_1,
                (int)aiSkillData.Chance_2,
                (int)aiSkillData.Chance_3,
                (int)aiSkillData.Chance_4,
                (int)aiSkillData.Chance_6
            };

            ScoreTypes = new ScoreType[]
            {
                ScoreType.Wicket,
                ScoreType.Zero,
                ScoreType.One,
                ScoreType.Two,
                ScoreType.Three,                
                ScoreType.Four,
                ScoreType.Six
            };
            Log.Info("Load bot with name " + aiSkillData.Name);
        }

        public ScoreType GetScoreType(BowlingAction delivery)
        {
            int totalChance = 0;
            for (int i = 0; i < ScoreChances.Length; i++)
            {
                if (delivery.LeaveShotDismissal || delivery.WrongShotDismissal)
                {
                    if(ScoreTypes[i] != ScoreType.Zero) // don't include zero in the % 
                        totalChance += ScoreChances[i];
                }
                else
                {
                    if (ScoreTypes[i] != ScoreType.Wicket) // don't include wicket if it's a normal situation (no leave shot or wrong shot)
                        totalChance += ScoreChances[i];
                }
            }

            // The draw runs from 1 to the total, and the second loop rebuilds the same running
            // sum, so the first type whose cumulative weight reaches the draw wins. With weights W
            // 5, 0 20, 1 30, 2 10, 3 5, 4 20 and 6 10 on a normal delivery, the total is 95; a
            // draw of 30 passes 0 at 20 and stops at 1 with 50.
            var randomChance = Random.NextInt(1, totalChance + 1);
            var chanceCheck = 0;

            for (int i = 0; i < ScoreChances.Length; i++)
            {
                if (delivery.LeaveShotDismissal || delivery.WrongShotDismissal)
                {
                    if (ScoreTypes[i] != ScoreType.Zero) // don't include zero in the % 
                        chanceCheck += ScoreChances[i];
                }
                else
                {
                    if (ScoreTypes[i] != ScoreType.Wicket) // don't include wicket if it's a normal situation (no leave shot or wrong shot)
                        chanceCheck += ScoreChances[i];
                }

                if (chanceCheck >= randomChance)
                {
                    return ScoreTypes[i];
                }
            }
            

            // Returned only when no cumulative weight reaches the draw.
            return ScoreType.Zero;
        }
    }
}
