/*
 * Represents a player whose turns are played on another device. It does not run gameplay locally;
 * it waits for the results to arrive as network packets. RunRound returns a Future that a
 * base-class coroutine fills once a PlayerRoundScore for that round has been stored. The
 * start-of-round, bowler-selection and start-of-over hooks do no local work. Each incoming message
 * goes first to the base handler, which records round scores and connectivity. This class then
 * handles ball-strike and state-change packets addressed to its own player.
 */
using System.Collections;
using StickCricket.Logic.Game;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Meta.Data.Bowlers;
using StickCricket.Logic.Networking.Packets;
using Tech.Flow;
using Tech.General;
using Tech.Networking;

namespace StickCricket.View.Game.PlayerView {
    internal class RemotePlayerView : StickCricketPlayerView {
        //===========================================================================================
        #region Constructors
        public RemotePlayerView(PlayerData playerData, IPacketManager packetManager) : base(playerData, packetManager, "Remote Player View") {
            Log.Info("Create Remote Player View for Player: " + playerData);
        }
		#endregion

		//===========================================================================================
		#region BasePlayerView Methods
		public override Future<RoundScore> RunRound(uint currentRound) {
			// Bowler and delivery are passed as null because the overload below only uses the
			// round number.
			return RunRound(null, null, currentRound);
		}

		protected override Future<RoundScore> RunRound(Bowler bowler, BowlingAction delivery, uint currentRound) {
			Future<RoundScore> futureScore = new Future<RoundScore>();
			// The caller gets an unresolved Future at once. The polling coroutine resolves it on
			// the first frame after this round's score has been stored.
			NewCoroutine(() => waitForRoundScore(currentRound, futureScore));
			return futureScore;
		}

		public override Transient StartRound(uint currentRound) {
			// Remote player's do not need to do any start round prep
			return Transient.DeletedTransient();
		}

		protected override IEnumerator SelectBowlersForOver(uint currentOver) {
			// The remote player will do the bowl selection and then send it via network
			yield break;
		}
		
		protected override IEnumerator PrepareForStartOfOver(uint currentOver) {
			// Everything is handled remotely
			yield break;
		}
		#endregion

		//===========================================================================================
		#region StickCricketPlayerView Methods
		protected override void OnNetworkMessageReceived(NetworkMessage message) {
			// The base handler must run first so that round scores and latency updates for this
			// player are still recorded.
			base.OnNetworkMessageReceived(message);

			if (message.Packet.PacketID == (uint) PacketType.PlayerBallStrike) {
				PlayerBallStrike ballStrike = new PlayerBallStrike(message.Packet.GetBytes());
				Log.Info(PlayerData + " => Received PlayerBallStrikeOacket: " + ballStrike);
				// Every view receives every packet, so only strikes carrying this view's player ID
				// go to the static PlayerHasHitBall listeners.
				if (ballStrike.PlayerID == PlayerData.PlayerID) {
					NotifyListenersOfBallStrike(ballStrike);
				}
			} else if (message.Packet.PacketID == (uint) PacketType.PlayerStateChange) {
				PlayerStateChange playerStateChangePacket = new PlayerStateChange(message.Packet.GetBytes());
				if (playerStateChangePacket.PlayerID == PlayerData.PlayerID) {
					Log.Info("Update state for player id: " + PlayerData.PlayerID + " to: " + playerStateChangePacket.State);
					// The shared PlayerData state is overwritten directly, and no notification is
					// raised here.
					PlayerData.PlayerState = playerStateChangePacket.State;
				}
			}
		}
		#endregion
	}
}
