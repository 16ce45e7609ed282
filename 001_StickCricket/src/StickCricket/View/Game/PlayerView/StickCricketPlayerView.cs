/*
 * Shared base for player views that are driven by network packets. The constructor subscribes to
 * the packet manager's MessageReceived event and unsubscribes when the view is deleted. Scores
 * from PlayerRoundScore packets are stored by round number. waitForRoundScore checks that store
 * once per frame and resolves a Future when the requested round appears. LatencyUpdate packets set
 * the connectivity that callers read. StartOver clears the stored scores before running the
 * subclass's start-of-over coroutine, so any score stored before that point can no longer satisfy
 * a later wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Data;
using StickCricket.Logic.Game.PlayerView;
using StickCricket.Logic.Game.Scoring;
using StickCricket.Logic.Networking;
using StickCricket.Logic.Networking.Packets;
using StickCricket.Logic.Screens.Game;
using StickCricket.View.Core;
using Tech.Flow;
using Tech.General;
using Tech.Networking;
using Tech.Unity;

namespace StickCricket.View.Game.PlayerView {
    public abstract class StickCricketPlayerView : BasePlayerView {
        //===========================================================================================
        #region Properties
        protected readonly GameScreenModel GameModel;
		protected readonly StickCricketPlayerScope Scope;

		/// <summary>
		/// This event is static, so one handler hears strikes raised by every view. Use the
		/// packet's PlayerID to tell the players apart.
		/// </summary>
		public static event Action<PlayerBallStrike> PlayerHasHitBall;
		#endregion

		//===========================================================================================
		#region BasePlayerView Methods
		public StickCricketPlayerView(PlayerData playerData, IPacketManager packetManager, string name = nameof(StickCricketPlayerView)) : base(playerData) {
			GameModel = Globals.PlayerData.GetDataModel<GameScreenModel>();
			Scope = new StickCricketPlayerScope(GameGlobals.AssetManager);
			packetManager.MessageReceived += OnNetworkMessageReceived;
			// Removing the handler on Deleted stops the packet manager from calling into a view
			// that has been torn down.
			Deleted += transient => packetManager.MessageReceived -= OnNetworkMessageReceived;
			
		}
		
		/// <summary>
		/// Starts as OK and changes only when a LatencyUpdate for this player arrives.
		/// </summary>
		public override ConnectivityState Connectivity => _connectivity;
		ConnectivityState _connectivity = ConnectivityState.OK;

		public override IEnumerator LoadGame() {
			yield break;
		}

		public override Transient SelectBowlers(uint currentOver) {
			return NewCoroutine(() => SelectBowlersForOver(currentOver));
		}

		public override Transient StartOver(uint currentOver) {
			// Scores are keyed by round number alone, so clearing them here keeps a round number
			// from an earlier over from matching a wait in this over.
			RoundsToScores.Clear();
			return NewCoroutine(() => PrepareForStartOfOver(currentOver));
		}

		protected abstract IEnumerator SelectBowlersForOver(uint currentOver);

		protected abstract IEnumerator PrepareForStartOfOver(uint currentOver);
		#endregion

		//===========================================================================================
		#region StickCricketPlayerView Methods
		private readonly Dictionary<uint, RoundScore> RoundsToScores = new Dictionary<uint, RoundScore>();

		protected void NotifyListenersOfBallStrike(PlayerBallStrike ballStrike) {
			if (PlayerHasHitBall == null) return;
			PlayerHasHitBall.Invoke(ballStrike);
		}

		protected IEnumerator waitForRoundScore(uint currentRound, Future<RoundScore> futureScore) {
			while (true) {
				// If the score arrived before the wait started, the Future resolves on the first
				// pass. There is no timeout: the loop ends only once that round's score is
				// present.
				if (RoundsToScores.ContainsKey(currentRound)) {
					futureScore.SetValue(RoundsToScores[currentRound]);
					Log.Info($"{nameof(RemotePlayerView)}.{nameof(waitForRoundScore)} => Player: {PlayerData.PlayerName}, Score: {futureScore.Value}");
					yield break;
				}
				yield return null;
			}
		}
		#endregion

		//===========================================================================================
		#region Network Methods
		protected virtual void OnNetworkMessageReceived(NetworkMessage networkMessage) {
			if (networkMessage.Packet.PacketID == (uint) PacketType.PlayerRoundScore) {
				PlayerRoundScore packet = new PlayerRoundScore(networkMessage.Packet.GetBytes());
				Log.Info($"{PlayerData} => Received PlayerRoundScorePacket: " + packet);
				// Only scores for this view's player are kept. For example, a packet with
				// RoundNumber 3 is stored under key 3, which a waitForRoundScore(3, ...) loop then
				// picks up.
				if (packet.PlayerID == PlayerData.PlayerID) {
					RoundsToScores[packet.RoundNumber] = packet.RoundScore;
				}
			} else if (networkMessage.Packet.PacketID == (uint) PacketType.LatencyUpdate) {
				LatencyUpdate latencyChange = new LatencyUpdate(networkMessage.Packet.GetBytes());
				if (latencyChange.PlayerID == PlayerData.PlayerID) {
					// A LatencyUpdate for another player leaves this view's connectivity
					// unchanged.
					_connectivity = latencyChange.Connectivity;
				}
			}
		}
		#endregion
	}
}
