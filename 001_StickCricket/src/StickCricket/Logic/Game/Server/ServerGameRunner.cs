/*
 * Drives the server side of a match by turning each waiting phase the base runner asks for (game
 * start, bowler selection, over start, round start) into a coroutine that polls the player views
 * once per step. Every wait has two stages: first, up to a five-minute total timeout, it waits
 * until any human still InGame has responded; then, under a shorter phase timer, it waits until
 * all such humans have. Late humans are disconnected on most timeouts, and bot players are never
 * waited on. When a phase ends, the runner broadcasts the matching packet through GameMessenger;
 * bowler selection instead computes each player's deliveries and hands them to an opponent view.
 * Players and ServerPlayerViews share indexes.
 */
using StickCricket.Logic.Game.BowlerSelection;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.GameRunner;
using StickCricket.Logic.Game.Modes;
using StickCricket.Logic.Game.Player;
using StickCricket.Logic.Game.Server.PlayerViews;
using StickCricket.Logic.Networking.Packets;
using System.Collections;
using System.Linq;
using Tech.Flow;

namespace StickCricket.Logic.Game.Server
{
    /// <summary>
    /// Overrides the base runner's four wait hooks; the base decides when each hook is called, and
    /// each returned Transient wraps one of the polling coroutines below.
    /// </summary>
    public class ServerGameRunner : GameRunner.GameRunner
    {
        /// <summary>
        /// Holds whatever AddDependant returns for the passed messenger; every broadcast and
        /// per-player packet in this class goes through it.
        /// </summary>
        private readonly GameMessenger GameMessenger;
        /// <summary>
        /// Built once from Players with Cast, so every player must be a ServerPlayerView or
        /// construction throws InvalidCastException; order is kept, so index i here and in Players
        /// is the same player.
        /// </summary>
        private readonly ServerPlayerView[] ServerPlayerViews;

        /// <summary>
        /// 300,000 ms, the limit for stage one of every wait, the time before any human has
        /// responded.
        /// </summary>
        private const int TotalTimeOutTimeInMilliSeconds = 5 * 60 * 1000;

        /// <summary>
        /// Stage-two limits, each used by a timer created once stage one ends: 10 s for bowlers,
        /// over and round, and 60 s for game start.
        /// </summary>
        private const int TimeOutTimeToSelectBowlersInMilliSeconds = 10 * 1000;
        private const int TimeOutTimeToBeReadyForGameInMilliSeconds = 60 * 1000;
        private const int TimeOutTimeToBeReadyForOverInMilliSeconds = 10 * 1000;
        private const int TimeOutTimeToBeReadyForTurnInMilliSeconds = 10 * 1000;

        public ServerGameRunner(GameSettings gameSettings, GameMessenger gameMessenger, GameRunnerSettings gameRunnerSettings, string name = "Server Game Runner") : base(gameSettings, gameRunnerSettings, name)
        {
            GameMessenger = AddDependant(gameMessenger);

            ServerPlayerViews = Players.Cast<ServerPlayerView>().ToArray();

            // Disposes the logger when this runner is deleted, so the logger's lifetime ends with
            // the runner's.
            Deleted += (t) =>
            {
                Logger.Dispose();
            };
        }

        protected override Transient WaitForGameToStart()
        {
            Logger.Info("Wait For Game to start");
            return NewCoroutine(waitForPlayersToBeReadyForGame);
        }

        protected override Transient WaitForBowlerSelections()
        {
            Logger.Info("Wait For Bowler Selection");
            return NewCoroutine(waitForBowlerSelections);
        }

        /// <summary>
        /// OverStart is sent at the end of the coroutine, once waiting ends, not when this hook is
        /// called; the same holds for RoundStart in the round hook.
        /// </summary>
        protected override Transient WaitForOverToStart()
        {
            Logger.Info("Send Start Over packet");
            return NewCoroutine(waitForPlayersToBeReadyForOver);
        }

        protected override Transient WaitForRoundToStart()
        {
            Logger.Info("Send Start Round packet");
            return NewCoroutine(waitForPlayersToBeReadyForRound);
        }

        /// <summary>
        /// Stage one loops until a human InGame is ready, no human remains InGame, or five minutes
        /// pass; stage two then waits up to 60 s for all humans InGame. Example: with two humans,
        /// one ready after 3 s and the other silent, stage one ends at 3 s and stage two times out
        /// 60 s later. The silent player is then disconnected and AllPlayersReadyForGame is still
        /// broadcast.
        /// </summary>
        private IEnumerator waitForPlayersToBeReadyForGame()
        {
            Logger.Info("ServerGameRunner.waitForPlayersToBeReadyForGame => Wait for Players to be Ready For Game");

            // Plain locals captured by the Elapsed lambdas; the timers only set them, and the
            // loops read them after each yield, so a timeout is noticed on the next poll.
            var hasTimedOut = false;
            var hasTotalTimedOut = false;
            var totalTimer = NewTimerInMilliSeconds(TotalTimeOutTimeInMilliSeconds);
            totalTimer.Elapsed += (t) =>
            {
                hasTotalTimedOut = true;
            };

            // With no human InGame (for example only bots), the condition is false at once and no
            // yield happens here; stage two also passes without waiting, since humans outside
            // InGame count as ready.
            while (!areAnyPlayersReadyForGame() && areThereHumanPlayersInGame())
            {
                // Yields before checking the flag, so each pass waits one coroutine step before
                // the timeout check.
                yield return null;
                if (hasTotalTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    // Disconnects every human still InGame who is not ready, then moves on to
                    // stage two rather than ending the coroutine.
                    disconnectPlayersThatAreNotReadyForGame();
                    break;
                }
            }

            Logger.Info("A Player is ready for game. Start timer for others..");

            // The first-stage timer uses its own flag, so it cannot end the second stage.
            var timer = NewTimerInMilliSeconds(TimeOutTimeToBeReadyForGameInMilliSeconds);
            timer.Elapsed += (t) =>
            {
                hasTimedOut = true;
            };

            // Humans not InGame count as ready, so a player who leaves stops blocking this loop.
            while (!areAllPlayersReadyForGame())
            {
                yield return null;
                if (hasTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    disconnectPlayersThatAreNotReadyForGame();
                    break;
                }
            }
            
            Logger.Info("ServerGameRunner.waitForPlayersToBeReadyForOver => Players Ready For Game");
            // Reports only the second-stage timer, so time spent in stage one is not included.
            Logger.Info("Took time: "+ timer.ElapsedTimeInSeconds+ " seconds");

            // Reached whether stage two ended by readiness or by timeout, so clients are told to
            // start either way.
            GameMessenger.SendPacketToAllPlayers(new AllPlayersReadyForGame());
        }
        
        /// <summary>
        /// Uses the same two stages as the game wait, but a stage-two timeout disconnects nobody:
        /// the loop just ends and the code continues to validation.
        /// </summary>
        private IEnumerator waitForBowlerSelections()
        {
            Logger.Info("ServerGameRunner.waitForBowlerSelections => Wait for Bowler Selections For Over");
            
            var hasTimedOut = false;
            var hasTotalTimedOut = false;
            var totalTimer = NewTimerInMilliSeconds(TotalTimeOutTimeInMilliSeconds);
            totalTimer.Elapsed += (t) =>
            {
                hasTotalTimedOut = true;
            };

            while (!haveAnyPlayersSelectedBowlers() && areThereHumanPlayersInGame())
            {
                yield return null;
                if (hasTotalTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    disconnectPlayersThatHaveNotSelectedBowler();
                    break;
                }
            }

            Logger.Info("A Player has selected their bowler. Start timer for others..");

            var timer = NewTimerInMilliSeconds(TimeOutTimeToSelectBowlersInMilliSeconds);
            timer.Elapsed += (t) =>
            {
                hasTimedOut = true;
            };

            while (!haveAllPlayersSelectedBowlers())
            {
                yield return null;
                if (hasTimedOut)
                {
                    Logger.Info("Timed out. Select default bowlers for players that took too long to respond.");
                    break;
                }
            }

            Logger.Info("ServerGameRunner.waitForBowlerSelections => Players Selected Bowlers");
            Logger.Info("Took time: " + timer.ElapsedTimeInSeconds + " seconds");

            // Runs for every view, including bots and players no longer InGame.
            // calculatePlayerDeliveriesForNextOver then reads each player's SelectedBowler.
            foreach (var serverPlayerView in ServerPlayerViews)
            {
                serverPlayerView.ValidateSelectedBowler();
            }

            var playerDeliveries = calculatePlayerDeliveriesForNextOver();

            // Deliveries are indexed like Players, and the sender relies on this when pairing
            // index i with Players[i]'s bowler.
            sendBowlerDeliveryDataMessagesToPlayers(playerDeliveries);
        }

        /// <summary>
        /// Same two stages; both timeouts disconnect humans still InGame who have not flagged
        /// IsReadyForNextOver.
        /// </summary>
        private IEnumerator waitForPlayersToBeReadyForOver()
        {
            Logger.Info("ServerGameRunner.waitForPlayersToBeReadyForOver => Wait for Players to be Ready For Over");

            var hasTimedOut = false;
            var hasTotalTimedOut = false;
            var totalTimer = NewTimerInMilliSeconds(TotalTimeOutTimeInMilliSeconds);
            totalTimer.Elapsed += (t) =>
            {
                hasTotalTimedOut = true;
            };

            while (!areAnyPlayersReadyForOver() && areThereHumanPlayersInGame())
            {
                yield return null;
                if (hasTotalTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    disconnectPlayersThatAreNotReadyForOver();
                    break;
                }
            }

            Logger.Info("A Player is ready for over. Start timer for others..");

            var timer = NewTimerInMilliSeconds(TimeOutTimeToBeReadyForOverInMilliSeconds);
            timer.Elapsed += (t) =>
            {
                hasTimedOut = true;
            };

            while (!areAllPlayersReadyForOver())
            {
                yield return null;
                if (hasTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    disconnectPlayersThatAreNotReadyForOver();
                    break;
                }
            }
            
            Logger.Info("ServerGameRunner.waitForPlayersToBeReadyForOver => Players Ready For Over");

            var startOverPacket = new OverStart(GameModel.CurrentOver);
            // GameModel.CurrentOver is read after the wait ends.
            GameMessenger.SendPacketToOtherPlayers(null, startOverPacket);
        }

        /// <summary>
        /// Named for rounds, but checks IsReadyForNextTurn, sends RoundStart with
        /// GameModel.CurrentTurn, and uses the turn disconnect helper on both timeouts.
        /// </summary>
        private IEnumerator waitForPlayersToBeReadyForRound()
        {
            Logger.Info("ServerGameRunner.waitForPlayersToBeReadyForRound => Wait for Players to be Ready For Round");

            var hasTimedOut = false;
            var hasTotalTimedOut = false;
            var totalTimer = NewTimerInMilliSeconds(TotalTimeOutTimeInMilliSeconds);
            totalTimer.Elapsed += (t) =>
            {
                hasTotalTimedOut = true;
            };

            while (!areAnyPlayersReadyForRound() && areThereHumanPlayersInGame())
            {
                yield return null;
                if (hasTotalTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    disconnectPlayersThatAreNotReadyForTurn();
                    break;
                }
            }

            Logger.Info("A Player is ready for round. Start timer for others..");

            var timer = NewTimerInMilliSeconds(TimeOutTimeToBeReadyForTurnInMilliSeconds);
            timer.Elapsed += (t) =>
            {
                hasTimedOut = true;
            };

            while (!areAllPlayersReadyForRound())
            {
                yield return null;
                if (hasTimedOut)
                {
                    Logger.Info("Timed out. Disconnecting players that took too long to respond.");
                    disconnectPlayersThatAreNotReadyForTurn();
                    break;
                }
            }
            
            Logger.Info("ServerGameRunner.waitForPlayersToBeReadyForRound => Players Ready For Round");

            var startRoundPacket = new RoundStart(GameModel.CurrentTurn);
            GameMessenger.SendPacketToOtherPlayers(null, startRoundPacket);
        }

        /// <summary>
        /// Returns one delivery array per player, index-matched to Players. In Tutorial mode,
        /// player index 1's array is replaced by DeliveryCalculator.GetDeliveriesForTutorial for
        /// the current over; CalculateDeliveriesForBowler still runs for that index first and its
        /// result is overwritten. Example: two players in Tutorial mode give [calculated for player
        /// 0, tutorial set for player 1].
        /// </summary>
        private BowlingAction[][] calculatePlayerDeliveriesForNextOver()
        {
            var allPlayerDeliveriesForOver = new BowlingAction[Players.Length][];
            for (int i = 0; i < Players.Length; i++)
            {
                var bowlerForPlayer = Players[i].SelectedBowler;
                // The mode's NumberOfRounds is passed as the round count for this bowler.
                var deliveriesForOver = DeliveryCalculator.CalculateDeliveriesForBowler(bowlerForPlayer, GameModel.Settings.Mode.NumberOfRounds);

                if(GameModel.Settings.Mode.Type == ModeType.Tutorial && i == 1)
                {
                    deliveriesForOver = DeliveryCalculator.GetDeliveriesForTutorial(bowlerForPlayer, GameModel.CurrentOver);
                }

                allPlayerDeliveriesForOver[i] = deliveriesForOver;
            }

            return allPlayerDeliveriesForOver;
        }

        private void sendBowlerDeliveryDataMessagesToPlayers(BowlingAction[][] playerDeliveries)
        {
            for (var playerIndex = 0; playerIndex < ServerPlayerViews.Length; playerIndex++)
            {
                // DeliveryCalculator picks the recipient from the views and index i; the data
                // describes player i's bowler and deliveries, so it goes to that recipient rather
                // than to player i.
                ServerPlayerView playerToReceiveDeliveryData = DeliveryCalculator.GetOpponentPlayerToReceiveDelievries(ServerPlayerViews, playerIndex);
                var bowlerDeliveryData = new BowlerDeliveryData(Players[playerIndex].SelectedBowlerID, Players[playerIndex].SelectedBowlerLevel, playerDeliveries[playerIndex]);

                // Only a Human recipient gets a packet, but SetBowlingDataForRound below runs for
                // every recipient, so bot views still receive the data locally.
                if(playerToReceiveDeliveryData.PlayerData.PlayerType == Game.Data.PlayerType.Human)
                {
                    GameMessenger.SendPacketToPlayer(bowlerDeliveryData, playerToReceiveDeliveryData.ServerPlayerData);
                }

                playerToReceiveDeliveryData.SetBowlingDataForRound(Players[playerIndex].SelectedBowlerID, Players[playerIndex].SelectedBowlerLevel, playerDeliveries[playerIndex]);
            }
        }

        /// <summary>
        /// True when every human is either out of InGame or has HasSelectedBowler; bots are
        /// skipped, so a bot-only or empty list returns true.
        /// </summary>
        private bool haveAllPlayersSelectedBowlers()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isReadyForGame = serverPlayerView.PlayerData.PlayerState != PlayerState.InGame || serverPlayerView.HasSelectedBowler;
                    if (!isReadyForGame)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Looks only at humans InGame and returns false when there are none; the stage-one loop
        /// pairs it with areThereHumanPlayersInGame so a bot-only game does not wait the full five
        /// minutes.
        /// </summary>
        private bool haveAnyPlayersSelectedBowlers()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if(serverPlayerView.PlayerData.PlayerType == PlayerType.Human && serverPlayerView.PlayerData.PlayerState == PlayerState.InGame)
                {
                    if (serverPlayerView.HasSelectedBowler)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Stage-one test for the game wait: true as soon as one human InGame has IsReadyForGame,
        /// and false when there are none.
        /// </summary>
        private bool areAnyPlayersReadyForGame()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    if (serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && serverPlayerView.IsReadyForGame)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as areAnyPlayersReadyForGame, using IsReadyForNextOver.
        /// </summary>
        private bool areAnyPlayersReadyForOver()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if(serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    if (serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && serverPlayerView.IsReadyForNextOver)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as areAnyPlayersReadyForGame, using IsReadyForNextTurn.
        /// </summary>
        private bool areAnyPlayersReadyForRound()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    if (serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && serverPlayerView.IsReadyForNextTurn)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Stage-two test: a human outside InGame counts as ready, so empty and bot-only lists
        /// return true.
        /// </summary>
        private bool areAllPlayersReadyForGame()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isReadyForGame = serverPlayerView.PlayerData.PlayerState != PlayerState.InGame || serverPlayerView.IsReadyForGame;
                    if (!isReadyForGame)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same rule as areAllPlayersReadyForGame, using IsReadyForNextOver.
        /// </summary>
        private bool areAllPlayersReadyForOver()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isReadyForGame = serverPlayerView.PlayerData.PlayerState != PlayerState.InGame || serverPlayerView.IsReadyForNextOver;
                    if (!isReadyForGame)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same rule as areAllPlayersReadyForGame, using IsReadyForNextTurn, and it also logs the
        /// first player still waiting.
        /// </summary>
        private bool areAllPlayersReadyForRound()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isReadyForGame = serverPlayerView.PlayerData.PlayerState != PlayerState.InGame || serverPlayerView.IsReadyForNextTurn;
                    if (!isReadyForGame)
                    {
                        // Logs on every failing poll, so a waiting player is named once per
                        // coroutine step until they are ready or the timeout hits.
                        Logger.Info(serverPlayerView.PlayerData.PlayerName + " not ready", true);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True if at least one human is InGame; the stage-one loops use it to skip waiting when no
        /// human can answer.
        /// </summary>
        private bool areThereHumanPlayersInGame()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    if (serverPlayerView.PlayerData.PlayerState == PlayerState.InGame)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Targets humans still InGame who have not flagged IsReadyForGame and calls
        /// DisconnectPlayer on them as NetworkedPlayerView; bots and players already out of InGame
        /// are left alone.
        /// </summary>
        private void disconnectPlayersThatAreNotReadyForGame()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isPlaying = serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && !serverPlayerView.IsReadyForGame;
                    if (isPlaying)
                    {
                        Logger.Info("Disconnecting player " + serverPlayerView.PlayerData.PlayerName + " as they took too long to be ready for game.");
                        var networkedPlayerView = serverPlayerView as NetworkedPlayerView;
                        networkedPlayerView.DisconnectPlayer();
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as disconnectPlayersThatAreNotReadyForGame, but it tests
        /// HasSelectedBowler.
        /// </summary>
        private void disconnectPlayersThatHaveNotSelectedBowler()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isPlaying = serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && !serverPlayerView.HasSelectedBowler;
                    if (isPlaying)
                    {
                        Logger.Info("Disconnecting player " + serverPlayerView.PlayerData.PlayerName + " as they took too long to be select bowler.");
                        var networkedPlayerView = serverPlayerView as NetworkedPlayerView;
                        networkedPlayerView.DisconnectPlayer();
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as disconnectPlayersThatAreNotReadyForGame, but it tests
        /// IsReadyForNextOver.
        /// </summary>
        private void disconnectPlayersThatAreNotReadyForOver()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if(serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isPlaying = serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && !serverPlayerView.IsReadyForNextOver;
                    if (isPlaying)
                    {
                        Logger.Info("Disconnecting player " + serverPlayerView.PlayerData.PlayerName + " as they took too long to be ready for over.");
                        var networkedPlayerView = serverPlayerView as NetworkedPlayerView;
                        networkedPlayerView.DisconnectPlayer();
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as disconnectPlayersThatAreNotReadyForGame, but it tests
        /// IsReadyForNextTurn.
        /// </summary>
        private void disconnectPlayersThatAreNotReadyForTurn()
        {
            foreach (ServerPlayerView serverPlayerView in ServerPlayerViews)
            {
                if (serverPlayerView.PlayerData.PlayerType == PlayerType.Human)
                {
                    var isPlaying = serverPlayerView.PlayerData.PlayerState == PlayerState.InGame && !serverPlayerView.IsReadyForNextTurn;
                    if (isPlaying)
                    {
                        Logger.Info("Disconnecting player " + serverPlayerView.PlayerData.PlayerName + " as they took too long to be ready for turn.");
                        var networkedPlayerView = serverPlayerView as NetworkedPlayerView;
                        networkedPlayerView.DisconnectPlayer();
                    }
                }
            }
        }
    }
}
