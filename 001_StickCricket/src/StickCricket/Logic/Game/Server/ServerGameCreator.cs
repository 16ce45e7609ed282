/*
 * Creates a server game and fills its player slots. Human players are awaited for a random 1.5 to
 * 7 seconds, then the remaining slots are filled with bots one at a time, with at most five
 * attempts. In standard mode, bots are also added during the wait: each mandatory bot after 0.5 to
 * 1.5 seconds, plus up to five filler bots at 1 to 3 second gaps while slots remain. Each bot
 * needs a player ID from an asynchronous generator, and a null or empty ID skips that bot. Bots
 * get the first player's card deck as opposition, or a random deck if nobody has joined.
 */
using Tech.Flow;
using Tech.General;
using Tech.Networking.PacketManager;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Networking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Networking.Packets;
using Random = Tech.General.Random;

namespace StickCricket.Logic.Game.Server
{
    public class ServerGameCreator : BaseServerGameCreator, IGameToMatchMake
    {
        /// <summary>
        /// Stays empty unless the matchmaking constructor fills it from the settings, the current
        /// time and the matchmaking data.
        /// </summary>
        public Dictionary<string, string> GameProperties { get; private set; } =  new Dictionary<string, string>();

        private readonly Func<Future<string>> BotPlayerIDGenerator;
        /// <summary>
        /// Passed to bot creation when a bot is picked.
        /// </summary>
        private readonly int TargetTrophyCount;

        private const int MinimumTimeToAddMandatoryBotInMilliSeconds = 500;
        private const int MaximumTimeToAddMandatoryBotInMilliSeconds = 1500;
        private const int MinimumTimeToAddFillerBotInMilliSeconds = 1000;
        private const int MaximumTimeToAddFillerBotInMilliSeconds = 3000;
        /// <summary>
        /// Caps both bot-adding loops, so a game can start with empty slots if ID generation keeps
        /// failing.
        /// </summary>
        private const int MaximumNumberOfAttemptsToAddBots = 5;
        
        public ServerGameCreator(GameSettings gameSettings, ServerPacketManager packetManager,
            Func<Future<string>> botPlayerIDGenerator, int targetTrophyCount, int botID) : base(gameSettings, packetManager, botID)
        {
            BotPlayerIDGenerator = botPlayerIDGenerator;
            TargetTrophyCount = targetTrophyCount;
        }
        
        public ServerGameCreator(GameSettings gameSettings, ServerPacketManager packetManager,
            Func<Future<string>> botPlayerIDGenerator, MatchmakingData matchMakingData, int botID) : base(gameSettings, packetManager, botID)
        {
            BotPlayerIDGenerator = botPlayerIDGenerator;
            TargetTrophyCount = (int)matchMakingData.TargetTrophyCount;
            GameProperties = MatchmakingConstants.GetGameCreationProperties(gameSettings, DateTime.Now, matchMakingData);
        }

        /// <summary>
        /// The wait ends early once the mode's player count is reached, otherwise when the timer
        /// elapses. In both cases a fill with bots follows.
        /// </summary>
        protected override IEnumerator WaitForPlayers()
        {
            Log.Info($"Wait For players");

            var hasTimedOut = false;
            var timeOutTime = Random.NextFloat(1.5f, 7.0f);
            var timeOutTimer = NewTimerInSeconds(timeOutTime);
            timeOutTimer.Elapsed += t =>
            {
                Log.Info("Timed out");
                hasTimedOut = true;
            };

            // The loop re-checks both conditions once per frame.
            while (!hasTimedOut && ServerPlayers.Count < GameSettings.Mode.NumberOfPlayers)
            {
                yield return null;
            }

            yield return fillRemainingPlayerSlotsWithBots();
        }

        protected override GameRunner.GameRunner CreateGameRunner(GameSettings gameSettings, GameMessenger gameMessenger,
            GameRunnerSettings gameRunnerSettings)
        {
            return new ServerGameRunner(gameSettings, gameMessenger, gameRunnerSettings, "Server Game Runner");
        }

        /// <summary>
        /// Only standard mode adds bots during the wait; other modes rely on the fill that runs
        /// after WaitForPlayers.
        /// </summary>
        protected override void AddMinimumNumberOfBotsAsync()
        {
            if (GameSettings.Mode.Type == ModeType.Standard)
            {
                // Each mandatory bot has its own timer. When the timer ends, slots are checked
                // again, because players may have joined in the meantime.
                for (int i = 0; i < NumberOfMandatoryBots; i++)
                {
                    var timeoutInMilliseconds = Random.NextInt(MinimumTimeToAddMandatoryBotInMilliSeconds,
                        MaximumTimeToAddMandatoryBotInMilliSeconds);
                    var timer = NewTimerInMilliSeconds(timeoutInMilliseconds);
                    timer.Deleted += t =>
                    {
                        Log.Info("Timer Finished - add minimum bot");
                        if (AreSlotsAvailable)
                        {
                            addServerBotAsync();
                        }
                    };
                }

                NewCoroutine(addFillerBots);
            }
        }

        private IEnumerator addFillerBots()
        {
            var numberOfAttemptsToAddBots = 0;
            // Counts attempts, not successes, so at most five filler bots are tried even when ID
            // requests fail.
            while (AreSlotsAvailable && numberOfAttemptsToAddBots < MaximumNumberOfAttemptsToAddBots)
            {
                Log.Info("Start Filler Bot timer");
                int randomTimeToWaitInMilliSeconds = Random.NextInt(MinimumTimeToAddFillerBotInMilliSeconds,
                    MaximumTimeToAddFillerBotInMilliSeconds);

                // Hands the random delay, in milliseconds, to the coroutine runner between
                // attempts.
                yield return randomTimeToWaitInMilliSeconds;

                Log.Info("Finish Filler Bot timer");
                
                if (AreSlotsAvailable)
                {
                    addServerBotAsync();
                }
                ++numberOfAttemptsToAddBots;
            }
        }

        private IEnumerator fillRemainingPlayerSlotsWithBots()
        {
            var numberOfAttemptsToAddBots = 0;
            while (AreSlotsAvailable && numberOfAttemptsToAddBots < MaximumNumberOfAttemptsToAddBots)
            {
                // Each bot is finished before the next starts, so ServerPlayers.Count already
                // includes the previous bot when a slot index is chosen.
                yield return addServerBot();
                ++numberOfAttemptsToAddBots;
            }
        }

        /// <summary>
        /// Runs addServerBot without waiting for it, so several bot additions can be in progress at
        /// once.
        /// </summary>
        private void addServerBotAsync()
        {
            NewCoroutine(addServerBot);
        }

        private IEnumerator addServerBot()
        {
            // The first server player's deck is the opposition deck; with no players yet, a random
            // deck is used.
            PlayerCardDeck oppositionCardDeck = null;
            if (ServerPlayers.Count > 0)
            {
                oppositionCardDeck = ServerPlayers[0].PlayerData.CardDeck;
            }
            else
            {
                oppositionCardDeck = PlayerCardDeck.CreateRandomPlayerDeck();
            }
            
            var futureBotID = BotPlayerIDGenerator.Invoke();
            // Other players or bots can join while the ID is pending.
            yield return futureBotID;

            if (!string.IsNullOrEmpty(futureBotID.Value))
            {
                // The slot index is the player count at this moment, after the ID wait. The
                // generated ID then replaces the PlayerID in the picked bot's data.
                var serverPlayerData = new ServerPlayerData(BotCreator.PickRandomBotForSlotIndex(GameSettings, ServerPlayers.Count,ServerPlayers.Select(sp => sp.PlayerData).ToList(), oppositionCardDeck, TargetTrophyCount, BotID), null);
                serverPlayerData.PlayerData.PlayerID = futureBotID.Value;
                AddPlayer(serverPlayerData);
            }
            else if (AreSlotsAvailable)
            {
                Log.Error("Failed to acquire player id for bot even though no slots are available.");
            }
            else
            {
                Log.Info("Failed to acquire player id for bot, but player slots now filled up.");
            }
        }
    }
}
