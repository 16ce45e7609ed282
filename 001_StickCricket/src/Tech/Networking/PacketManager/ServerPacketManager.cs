/*
 * Starts a LiteNetLib server that accepts connection requests carrying a fixed key up to a peer
 * cap, and reports the start result through a Future that is already resolved. When stats logging
 * is enabled, a coroutine keeps rewriting a small stats file with the connected peer count. On
 * Windows the file sits under the user's application data folder, and elsewhere it sits under
 * /var/log.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using LiteNetLib;
using LiteNetLib.Utils;
using Tech.Flow;
using Tech.General;

namespace Tech.Networking.PacketManager {
	public class ServerPacketManager : LiteNetPacketManager {
		public ServerPacketManager(bool isLiveServer, bool enableServerStatsLogs, string statsFileName = DefaultStatsFileName) {
			IsLiveServer   = isLiveServer;
			StatsFileName = statsFileName;
			if(enableServerStatsLogs)
				new Coroutine(logStats);
		}

		private string statsLogPath {
			get {
				if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
					return $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}/{StickCricketServerSubDirectory}/{StatsSubFolderName}/{StatsFileName}";
				// Non-Windows paths are lowercased, so with the defaults a live server logs to
				// /var/log/stickcricketserver/live/stats/connection.stats.
				return $"/var/log/{StickCricketServerSubDirectory.ToLower()}/{StatsSubFolderName.ToLower()}/{StatsFileName.ToLower()}";
			}
		}

		private string StickCricketServerSubDirectory => $"{STICK_CRICKET_SERVER_APP_NAME}/{ServerTypeSubDirectory}";

		private string ServerTypeSubDirectory => IsLiveServer ? "Live" : "Development";

		protected override Future<bool> ConnectPacketManager(int portNumber) {
			var future   = new Future<bool>();
			var listener = new NetManager(Listener);
			Listener.ConnectionRequestEvent += request => {
				// Requests are rejected once 15000 peers are connected; below that, only requests
				// carrying the key are accepted.
				if(listener.ConnectedPeersCount < 15000) request.AcceptIfKey("StickCricket_ServerConnection");
				else request.Reject();
			};
			var success  = listener.Start(portNumber);
			// The future is resolved before the method returns, so callers get the start result at
			// once.
			future.SetValue(success);
			if(success) {
				ConnectToLiteNetSocket(listener);
				Log.Info($"Connected server on port: {portNumber}");
			} else Log.Warning($"Failed to connect server on port: {portNumber}");
			return future;
		}

		private IEnumerator logStats() {
			while(true) {
				tryToLogStats();
				yield return IntervalForStatsLogInMilliSeconds;
			}
		}

		private void tryToLogStats() {
			try {
				if(!File.Exists(statsLogPath)) {
					var directoryPath = Path.GetDirectoryName(statsLogPath);
					Directory.CreateDirectory(directoryPath);
				}
				// FileMode.Create truncates any existing file, so the file holds only the latest
				// count.
				using var stream = File.Open(statsLogPath, FileMode.Create);
				using var stats  = new StreamWriter(stream);
				stats.WriteLine($"Number of Connected Peers: {NumberOfConnectedPeers}");
			}
			catch(Exception) {
				//noop: swallow exception if returns early, just do not log
			}
		}

		private readonly   bool   IsLiveServer;
		private readonly   string StatsFileName;
		private const      string STICK_CRICKET_SERVER_APP_NAME  = "StickCricketServer";
		private const      string StatsSubFolderName             = "Stats";
		private const      string DefaultStatsFileName           = "Connection.stats";
		private const      int    IntervalForStatsLogInMilliSeconds = 500;
	}
}
