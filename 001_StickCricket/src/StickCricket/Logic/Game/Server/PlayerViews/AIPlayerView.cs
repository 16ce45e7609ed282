/*
 * Plays a bot's turns on the server. Each round waits a random 4 to 6 seconds and then asks AIBot
 * for a score shaped by the skill gap between the bowler and the bot's bat card. That gap is
 * raised by the stadium's bot modifier multiplied by the bat card's modifier. When the timer ends,
 * the strike and the score are sent to the other humans, and then the round's future is resolved.
 */
using System.Collections;
using StickCricket.Logic.Game.AI;
using StickCricket.Logic.Game.Batting;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bats;
using StickCricket.Logic.Meta.Data.Bowlers;
using Tech.Flow;
using Tech.General;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Meta.Data;
using StickCricket.Logic.Networking.Packets;

namespace StickCricket.Logic.Game.Server.PlayerViews
{
    public class AIPlayerView : ServerPlayerView
    {
        private readonly AIBot BotLogic;
        private readonly GameSettings GameSettings;

        private const int MinimumTimeToWaitToHitInMilliSeconds = 4000;
        private const int MaximumTimeToWaitToHitInMilliSeconds = 6000;
        
        public AIPlayerView( ServerPlayerData data, GameMessenger gameMessenger, ILogger serverLogger, int botID, GameSettings gameSettings )
            : base( data, gameMessenger, serverLogger )
        {
            GameSettings = gameSettings;
            // The game mode's type selects the score generator that AIBot uses.
            var scoreGenerator = ScoreGeneratorFactory.Create( GameSettings.Mode.Type );
            BotLogic = new AIBot(botID, scoreGenerator);

            // Ensure that the bot is not inhibited in any way.
            ConnectivityCalculator.RegisterLatency( 0 );
        }

        public override IEnumerator LoadGame()
        {
            // A bot has nothing to load, so it is ready at once.
            yield break;
        }

        protected override Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound)
        {
            var futureScore = NewFuture < RoundScore >( "Future" );

            var timeLeft = Random. NextInt( MinimumTimeToWaitToHitInMilliSeconds, MaximumTimeToWaitToHitInMilliSeconds );
            // The delay is drawn between the 4000 and 6000 millisecond bounds before the timer is
            // created.
            var timer = NewTimerInMilliSeconds( timeLeft, "Timer" );

            int skillDifference = StatsToTimingWindowHelper.GetSkillDifference(delivery, CurrentOpponentBowlerID, CurrentOpponentBowlerLevel, PlayerData.CardDeck.BatDeckCardID, PlayerData.CardDeck.BatDeckCardLevel, false);

            // The difficulty of the bot is also related to the difficulty of the stadium
            int difficultyAdjustment = GameSettings.StadiumData.BotStadiumModifier;
            
            // The difficulty of the bot is also related to the batting card of the opposition
            var cardData = MetaData.Instance.CardsData[PlayerData.CardDeck.BatDeckCardID];
            // Card levels start at 1, so level 1 reads entry 0 of the bat's stats.
            var batStatsEntry = MetaData.Instance.BatStats[cardData.ItemID].Entries[PlayerData.CardDeck.BatDeckCardLevel - 1];
            // The stadium modifier is multiplied by the bat modifier. For example, 2 × 3 adds 6 to
            // the skill difference.
            difficultyAdjustment *= batStatsEntry.BotCardModifier;
            
            skillDifference += difficultyAdjustment;

            // Runs when the timer is deleted at the end of the wait, so the score is generated
            // only then.
            timer.Deleted += t =>
            {
                var score = BotLogic.GenerateBotScore(skillDifference);
                
                // The strike data goes out before the round score, and the future resolves only
                // after both packets have been sent.
                var strikeBall = AIBot.DetermineStrikeBallData(PlayerData, delivery, score.Score);
                GameMessenger.SendPacketToOtherPlayers(ServerPlayerData, strikeBall);

                Logger.Info( "AIPlayerView.RunRound => Player: " + PlayerData.PlayerID + ", RoundScore: " + score, true);
                
                var packet = new PlayerRoundScore(PlayerData.PlayerID, currentRound, score);
                GameMessenger.SendPacketToOtherPlayers(ServerPlayerData, packet);
                
                futureScore.SetValue( score );
            };
            
            return futureScore;
        }
    }
}
