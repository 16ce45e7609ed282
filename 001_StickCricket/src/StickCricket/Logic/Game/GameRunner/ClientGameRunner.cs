/*
 * Drives the client side of a match by turning server packets into the waits that the base
 * runner's game loop yields on. A handler registered in the constructor pushes every received
 * network message into a shared queue. Each wait coroutine drains that queue once per step,
 * discarding packets of other types or numbers until the one it expects appears. The over and
 * round waits first send a ready packet to the server and then block for the matching start
 * packet. The bowler-selection wait hands the received opponent bowling data to the human player's
 * view.
 */
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Meta.Data.Cards;
using Tech.Flow;
using Tech.Networking;

namespace StickCricket.Logic.Game.GameRunner
{
    public class ClientGameRunner : GameRunner
    {
        /// <summary>
        /// Connection used to send ready packets; its packet manager is what feeds MessageQueue.
        /// </summary>
        readonly IServer Server;

        /// <summary>
        /// Drained in arrival order by whichever wait coroutine is running. That coroutine discards
        /// every message it does not match, so a packet meant for a later wait is lost if it is
        /// dequeued first.
        /// </summary>
        readonly Queue<NetworkMessage> MessageQueue = new Queue<NetworkMessage>();

        public ClientGameRunner(GameSettings gameSettings, IServer server, GameRunnerSettings gameRunnerSettings, string name = "Client Game Runner")
            : base(gameSettings, gameRunnerSettings, name)
        {
            Server = server;
            // The handler only enqueues; messages are acted on later, when a wait coroutine polls
            // the queue.
            Server.PacketManager.MessageReceived += (message) => { MessageQueue.Enqueue(message); };
        }

        /// <summary>
        /// Returns the bowler the human player has selected, as held on that player's view.
        /// </summary>
        public uint GetCurrentPlayerBowlerID()
        {
            return HumanPlayerView.SelectedBowlerID;
        }

        /// <summary>
        /// Opponent bowler ID, set on the human player's view when the BowlerDeliveryData packet is
        /// applied.
        /// </summary>
        public uint GetCurrentOpponentBowlerID()
        {
            return HumanPlayerView.CurrentOpponentBowlerID;
        }

        /// <summary>
        /// Set when the human player's view runs a round; in BasePlayerView it is null when no
        /// deliveries were received.
        /// </summary>
        public BowlingAction GetCurrentDelivery()
        {
            return HumanPlayerView.CurrentOpponentDelivery;
        }

        protected override Transient WaitForGameToStart()
        {
            return NewCoroutine(waitForAllPlayersToBeReady);
        }

        protected override Transient WaitForBowlerSelections()
        {
            return NewCoroutine(() => waitForBowlerSelections());
        }

        /// <summary>
        /// The over number is read now, when the wait is created, and later compared with the
        /// number in the OverStart packet.
        /// </summary>
        protected override Transient WaitForOverToStart()
        {
            return NewCoroutine(() => waitForOverStartMessage(GameModel.CurrentOver));
        }

        protected override Transient WaitForRoundToStart()
        {
            return NewCoroutine(() => waitForRoundStartMessage(GameModel.CurrentTurn));
        }

        /// <summary>
        /// Polls until an AllPlayersReadyForGame packet is dequeued; any other packet read while
        /// waiting is discarded.
        /// </summary>
        IEnumerator waitForAllPlayersToBeReady()
        {
            while (true)
            {
                while (MessageQueue.Count > 0)
                {
                    NetworkMessage networkMessage = MessageQueue.Dequeue();
                    if (networkMessage.Packet.PacketID == (uint) PacketType.AllPlayersReadyForGame)
                    {
                        yield break;
                    }
                }

                yield return null;
            }
        }

        IEnumerator waitForBowlerSelections()
        {
            Barrier barrier = NewBarrier();

            // Each player's selection transient blocks the barrier, so the server's data is
            // awaited only after all local selections finish.
            for (int i = 0; i < Players.Length; ++i)
            {
                barrier.AddBlocker(Players[i].SelectBowlers(GameModel.CurrentOver));
            }

            if (barrier.BlockingTransients.Count == 0)
            {
                barrier.Delete();
            }

            yield return barrier;

            while (true)
            {
                while (MessageQueue.Count > 0)
                {
                    NetworkMessage networkMessage = MessageQueue.Dequeue();
                    if (networkMessage.Packet.PacketID == (uint) PacketType.BowlerDeliveryData)
                    {
                        BowlerDeliveryData message =
                            new BowlerDeliveryData(networkMessage.Packet.GetBytes());

                        // Stores the opponent's bowler, level and per-round deliveries;
                        // BasePlayerView.RunRound later picks deliveries[round - 1] from these.
                        HumanPlayerView.SetBowlingDataForRound(message.BowlerID, message.BowlerLevel, message.SelectedDeliveries);

                        yield break;
                    }
                }

                yield return null;
            }
        }

        IEnumerator waitForOverStartMessage(uint currentOver)
        {
            Barrier barrier = NewBarrier();

            // Every player starts the over locally before the ready packet goes out.
            for (int i = 0; i < Players.Length; ++i)
            {
                barrier.AddBlocker(Players[i].StartOver(GameModel.CurrentOver));
            }

            if (barrier.BlockingTransients.Count == 0)
            {
                barrier.Delete();
            }
            yield return barrier;


            Logger.Info($"Send Ready For Over", true);
            // ReadyForOver is sent once; the loop below does not resend it while waiting.
            Server.SendPacket(new ReadyForOver(currentOver));
            while (true)
            {
                while (MessageQueue.Count > 0)
                {
                    NetworkMessage networkMessage = MessageQueue.Dequeue();
                    if (networkMessage.Packet.PacketID == (uint) PacketType.OverStart)
                    {
                        OverStart overStart = new OverStart(networkMessage.Packet.GetBytes());
                        // A start packet for a different over is logged and dropped, and waiting
                        // continues. For example, with currentOver 2 an OverStart for over 1 is
                        // discarded.
                        if (overStart.OverNumber == currentOver)
                        {
                            Logger.Info($"Received Start Over packet", true);
                            yield break;
                        }

                        Logger.Warning($"Expecting over number {currentOver}, but received over number {overStart.OverNumber}", false);
                    }
                }

                yield return null;
            }
        }

        IEnumerator waitForOverResults(uint currentOver, Future<EndOfOverData> futureResults)
        {
            while (true)
            {
                while (MessageQueue.Count > 0)
                {
                    NetworkMessage networkMessage = MessageQueue.Dequeue();
                    if (networkMessage.Packet.PacketID == (uint) PacketType.OverResults)
                    {
                        OverResults overResults = new OverResults(networkMessage.Packet.GetBytes());
                        if (overResults.EndOfOverData.OverNumber == GameModel.CurrentOver)
                        {
                            futureResults.SetValue(overResults.EndOfOverData);
                            yield break;
                        }

                        Logger.Warning($"Expecting over number {currentOver}, but received over number {overResults.EndOfOverData.OverNumber}", false);
                    }
                }

                yield return null;
            }
        }

        IEnumerator waitForRoundStartMessage(uint currentRound)
        {
            Logger.Info($"Send Ready For Round", true);
            // Unlike the over wait, no per-player step runs first; the ready packet is sent as
            // soon as the coroutine starts, and only a RoundStart with the same round number ends
            // the wait.
            Server.SendPacket(new ReadyForRound(currentRound));
            while (true)
            {
                while (MessageQueue.Count > 0)
                {
                    NetworkMessage networkMessage = MessageQueue.Dequeue();
                    if (networkMessage.Packet.PacketID == (uint) PacketType.RoundStart)
                    {
                        RoundStart overStart = new RoundStart(networkMessage.Packet.GetBytes());
                        if (overStart.RoundNumber == currentRound)
                        {
                            Logger.Info($"Received Start Round packet", true);
                            yield break;
                        }

                        Logger.Warning($"Expecting round number {currentRound}, but received round number {overStart.RoundNumber}", false);
                    }
                }

                yield return null;
            }
        }
    }
}
