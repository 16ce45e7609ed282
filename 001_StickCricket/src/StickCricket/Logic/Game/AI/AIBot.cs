/*
 * Produces a bot's batting outcome and the swing data that would show it. GenerateBotScore picks a
 * score type from the skill difference through BotSkillAlgorithm and turns it into runs with the
 * injected generator. DetermineStrikeBallData then converts a run count into a bat timing distance
 * and hit zone for a PlayerBallStrike.
 */
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Networking.Packets;
using Tech.General;

namespace StickCricket.Logic.Game.AI
{
    public class AIBot
    {
        private readonly IScoreGenerator ScoreGenerator;
        
        public AIBot(int botID, IScoreGenerator scoreGenerator)
        {
            ScoreGenerator = scoreGenerator;
        }

        public RoundScore GenerateBotScore(int skillDifference)
        {
            var scoreType = BotSkillAlgorithm.GetScoreTypeForBotSkill(skillDifference);
            var generatedScore = ScoreGenerator.GenerateScore(scoreType);

            // The wicket flag is set only for a Wicket type; the run value itself comes from the
            // score generator.
            return new RoundScore(generatedScore, scoreType == ScoreType.Wicket);
        }
        
        public static PlayerBallStrike DetermineStrikeBallData(PlayerData playerData, BowlingAction bowlingAction, int generatedScore)
        {
            var minDistance = 0f;
            var maxDistance = 0f;
            // Each run value gets a narrow band expressed as a fraction of this zone, and higher
            // scores sit closer to zero distance. For example, a score of 4 draws from 0.0375 to
            // 0.046875, and a score of 6 draws from 0 to 0.009375.
            var noStrikeZone = 0.1875f;
            
            switch (generatedScore)
            {
                case 1:
                    minDistance += noStrikeZone * 0.80f;
                    maxDistance += noStrikeZone * 0.85f;
                    break;
                case 2:                    
                    minDistance += noStrikeZone * 0.60f;
                    maxDistance += noStrikeZone * 0.65f;
                    break;
                case 3:
                    minDistance += noStrikeZone * 0.40f;
                    maxDistance += noStrikeZone * 0.45f;
                    break;
                case 4:
                    minDistance += noStrikeZone * 0.20f;
                    maxDistance += noStrikeZone * 0.25f;
                    break;
                case 6:
                    maxDistance += noStrikeZone * 0.05f;
                    break;
                case 0:
                // Zero and any unlisted value, such as 5, use a fixed distance of 1.1, well beyond
                // the 0.1875 zone.
                default:
                    minDistance = 1.1f;
                    maxDistance = 1.1f;
                    break;
            }

            var batTimingDistance = Random.NextFloat(minDistance, maxDistance);
            // A second draw decides whether the distance is negated, so the same magnitude can
            // appear on either side of zero.
            var randomSwitch = Random.NextInt(0, 2);

            if (randomSwitch != 0)
            {
                batTimingDistance *= -1;
            }

            var result = new PlayerBallStrike(playerData.PlayerID, batTimingDistance, getHitZoneForStrikeZone(bowlingAction.BattingStrikeZone));

            return result;
        }

        /// <summary>
        /// Maps the delivery's strike zone to the shot shown; None and any unlisted zone fall back
        /// to the straight drive.
        /// </summary>
        private static Batting.BattingHitZone getHitZoneForStrikeZone(Batting.BattingStrikeZone strikeZone)
        {
            switch (strikeZone)
            {
                case Batting.BattingStrikeZone.LowerLeft:
                    return Batting.BattingHitZone.Zone_1_StraightDrive;
                case Batting.BattingStrikeZone.LowerRight:
                    return Batting.BattingHitZone.Zone_2_OffDrive;
                case Batting.BattingStrikeZone.MidLeft:
                    return Batting.BattingHitZone.Zone_3_PullShot;
                case Batting.BattingStrikeZone.MidRight:
                    return Batting.BattingHitZone.Zone_4_CutShot;
                case Batting.BattingStrikeZone.UpperLeft:
                    return Batting.BattingHitZone.Zone_5_HookShot;
                case Batting.BattingStrikeZone.None:
                default:
                    return Batting.BattingHitZone.Zone_1_StraightDrive;

            }
        }
    }
}
