/*
 * Round-trips packets through their byte form. A PlayerRoundScore keeps its player, its round and
 * a negative score with a lost wicket, and its first four bytes hold the packet ID. Deliveries in
 * a BowlerDeliveryData come back as the very same objects from AllBowlingActions, and a hand-built
 * packet naming an out-of-range delivery is refused with an exception.
 */
using System;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Generated.Game.Data;
using StickCricket.Logic.Networking.Packets;
using Tech.Networking;
using Xunit;

namespace Game.Tests
{
    public class PacketTests : IsolatedTest
    {
        [Fact]
        public void PacketsSurviveTheWire_StartingWithTheirID_DeliveriesAsIDsOfTheSharedBowlingTable()
        {
            byte[] bytes = new PlayerRoundScore("player-1", 4u, new RoundScore(-5, true)).GetBytes();
            var received = new PlayerRoundScore(bytes);

            Assert.Equal((uint) PacketType.PlayerRoundScore, BitConverter.ToUInt32(bytes, 0));
            Assert.Equal((uint) PacketType.PlayerRoundScore, new Packet(bytes).PacketID);
            Assert.Equal("player-1", received.PlayerID);
            Assert.Equal(4u, received.RoundNumber);
            Assert.Equal(-5, received.RoundScore.Score);
            Assert.True(received.RoundScore.HasLostWicket);

            // Deliveries come from the shared table, so the Same checks show that decoding looks
            // them up there instead of building new ones.
            BowlingAction[] deliveries = { AllBowlingActions.BowlingActions[3], AllBowlingActions.BowlingActions[0] };
            var delivery = new BowlerDeliveryData(new BowlerDeliveryData(7u, 2, deliveries).GetBytes());

            Assert.Equal(7u, delivery.BowlerID);
            Assert.Equal(2, delivery.BowlerLevel);
            Assert.Same(deliveries[0], delivery.SelectedDeliveries[0]);
            Assert.Same(deliveries[1], delivery.SelectedDeliveries[1]);
        }

        [Fact]
        public void AnUnknownDeliveryIDIsRefused()
        {
            var writer = new PayloadWriter();
            writer.Put(7u);
            writer.Put(1);
            // BowlingActions.Count is one past the last valid index, which makes it the smallest
            // ID the table cannot resolve.
            writer.PutArray(new[] { AllBowlingActions.BowlingActions.Count });
            byte[] payload = writer.GetPayload();
            // The packet is assembled by hand as a four-byte ID followed by the payload, the
            // layout the first test checks.
            byte[] bytes = new byte[4 + payload.Length];
            BitConverter.GetBytes((uint) PacketType.BowlerDeliveryData).CopyTo(bytes, 0);
            payload.CopyTo(bytes, 4);

            Assert.Throws<InvalidOperationException>(() => new BowlerDeliveryData(bytes));
        }
    }
}
