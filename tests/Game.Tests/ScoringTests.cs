/*
 * Tests scoring at three levels: a stadium's distance thresholds, the head-to-head score model,
 * and the bot's random score draw. The head-to-head cases need no boot. They build a GameModel
 * with no stadium and two hand-made players, and playOver drives StartOver, the per-round scores
 * and the end-of-turn and end-of-over calculations in that order. The bot case compares 20000
 * draws against the weighted chances of one skill level.
 */
using System.Collections.Generic;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.AI;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta;
using StickCricket.Logic.PlayerCharacter;
using Tech.General;
using Xunit;

namespace Game.Tests
{
    public class ScoringTests : IsolatedTest
    {
        [Fact]
        public void DistanceScoresOnlyWhenItPassesAThreshold()
        {
            TestBoot.Boot();
            var stadium = MetaData.Instance.AllStadiums[0];
            var calculator = new ScoreHitCalculator();

            // A distance exactly on a threshold still scores the lower value. DistanceForScore1
            // gives Zero and DistanceForScore2 gives One, while 0.01 past DistanceForScore2 gives
            // Two.
            Assert.Equal(ScoreType.Zero, calculator.GetScoreForDistance(stadium, stadium.DistanceForScore1));
            Assert.Equal(ScoreType.One, calculator.GetScoreForDistance(stadium, stadium.DistanceForScore2));
            Assert.Equal(ScoreType.Two, calculator.GetScoreForDistance(stadium, stadium.DistanceForScore2 + 0.01f));
            Assert.Equal(ScoreType.Three, calculator.GetScoreForDistance(stadium, stadium.DistanceForScore3 + 0.01f));
        }

        [Fact]
        public void HeadToHead_LeaderAfterTheLastOverWins_ATieGoesToATieBreakerOver()
        {
            PlayerData a = newPlayer("a"), b = newPlayer("b");
            GameModel model = newHeadToHead(a, b);
            // Three overs of 2 runs against 1 per round put a ahead, eliminate b, and leave a as
            // the only player who starts another over.
            for (int over = 0; over < 3; over++)
            {
                playOver(model, a, 2, b, 1);
            }

            Assert.Equal(PlayerState.Eliminated, b.PlayerState);
            Assert.Equal(new[] { a }, model.ScoreModel.PlayersThatStartedOver);
            Assert.Same(a, model.ScoreModel.GameStandings.GameStandings.GetPlayerInFirstPlace());

            // When the players are level after three overs, both stay in and the next over is
            // played as a tie-breaker. There c scores 0 to d's 1 each round and is eliminated.
            PlayerData c = newPlayer("c"), d = newPlayer("d");
            GameModel tied = newHeadToHead(c, d);
            for (int over = 0; over < 3; over++)
            {
                playOver(tied, c, 1, d, 1);
            }
            Assert.Equal(2, tied.ScoreModel.PlayersThatStartedOver.Length);

            playOver(tied, c, 0, d, 1);

            Assert.Equal(PlayerState.Eliminated, c.PlayerState);
            Assert.Same(d, tied.ScoreModel.GameStandings.GameStandings.GetPlayerInFirstPlace());
        }

        [Fact]
        public void BotScoresFollowTheChancesOfItsSkillLevel()
        {
            TestBoot.Boot();
            // Takes the skill level in the middle of the list. Find then looks its difference up
            // again and returns the first level with that value.
            int skillDifference = MetaData.Instance.AllBotSkillLevels[MetaData.Instance.AllBotSkillLevels.Count / 2].SkillDifference;
            var level = MetaData.Instance.AllBotSkillLevels.Find(l => l.SkillDifference == skillDifference);
            var chances = new Dictionary<ScoreType, uint>
            {
                { ScoreType.Wicket, level.OutChance }, { ScoreType.Zero, level.ZeroChance }, { ScoreType.One, level.OneChance },
                { ScoreType.Two, level.TwoChance }, { ScoreType.Three, level.ThreeChance }, { ScoreType.Four, level.FourChance },
                { ScoreType.Six, level.SixChance }
            };
            // Each chance is a weight, and its expected share is that weight divided by the sum of
            // all seven.
            uint total = 0;
            foreach (uint chance in chances.Values) total += chance;
            var drawn = new Dictionary<ScoreType, int>();
            const int draws = 20000;
            for (int i = 0; i < draws; i++)
            {
                ScoreType type = BotSkillAlgorithm.GetScoreTypeForBotSkill(skillDifference);
                drawn[type] = drawn.GetValueOrDefault(type) + 1;
            }

            foreach (var chance in chances)
            {
                // Each drawn share must lie within 0.02 of its expected share. For example, a type
                // weighted 10 out of a total of 100 must land between 1600 and 2400 of the 20000
                // draws.
                Assert.InRange(drawn.GetValueOrDefault(chance.Key) / (double) draws, chance.Value / (double) total - 0.02, chance.Value / (double) total + 0.02);
            }
        }

        private static GameModel newHeadToHead(PlayerData a, PlayerData b)
        {
            return new GameModel(new GameSettings(ModeFactory.Create(ModeType.HeadToHead), null), new[] { a, b }, Log.Logger);
        }

        private static PlayerData newPlayer(string name)
        {
            return new PlayerData(name, name, new byte[0], "GB", 0, new CustomisationData(CharacterType.Character1, 101),
                PlayerCardDeck.CreateDefaultPlayerDeck(), PlayerType.Human);
        }

        /// <summary>
        /// One over as the game runner scores it: every round both players' scores, then the round
        /// and over results.
        /// </summary>
        private static void playOver(GameModel model, PlayerData a, int aRuns, PlayerData b, int bRuns)
        {
            model.ScoreModel.StartOver();
            // The round count comes from the mode, so an over follows HeadToHead's own setting.
            for (int round = 0; round < model.Settings.Mode.NumberOfRounds; round++)
            {
                model.ScoreModel.AddScoreForPlayer(a, new RoundScore(aRuns, false));
                model.ScoreModel.AddScoreForPlayer(b, new RoundScore(bRuns, false));
                model.ScoreModel.CalculateEndOfTurnResults();
            }
            model.ScoreModel.CalculateEndOfOverResults();
        }
    }
}
