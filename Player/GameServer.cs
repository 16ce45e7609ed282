using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using StickCricket.Logic.Core;
using StickCricket.Logic.Game.Server;
using StickCricket.Logic.Meta;
using StickCricket.Logic.Networking.Servers;
using Tech.Flow;
using Tech.General;
using Tech.Networking;

namespace Player
{
    /// <summary>
    /// The dedicated game server (argument "server"): the project's LocalRemoteServer on its default port, and the
    /// service server stand-in next to it, which sends GameLift clients there.
    /// </summary>
    public static class GameServer
    {
        /// <summary>Starts both, pumped by Service.UpdateAll; deleting the result stops them. Deleted at once if a port is taken.</summary>
        public static Transient Start()
        {
            Log.Intitialise(new ConsoleLogger(false));
            ServerBots.Intialise();
            // The game tables, unless a client in this process has loaded them already.
            if (MetaData.Instance == null)
            {
                MetaData.Initialise(false);
                for (IEnumerator load = MetaData.Instance.LoadData(); load.MoveNext();)
                {
                }
            }
            var gameServer = new LocalRemoteServer(null);
            bool listening = gameServer.ConnectAsync().Value;
            int servicePort = BuildInfo.IsSubmissionBuild ? ServerSettings.LiveStickCricketServicePortNumber : ServerSettings.DevelopmentStickCricketServicePortNumber;
            var lobby = new ServiceServer.Lobby(servicePort, ServerFactory.LocalHost, gameServer.PortNumber);
            var running = new Coroutine(() => pump(gameServer, lobby));
            running.Deleted += t =>
            {
                gameServer.Dispose();
                lobby.Dispose();
            };
            if (!listening || !lobby.IsListening) running.Delete();
            return running;
        }

        /// <summary>Runs the servers until the process is stopped.</summary>
        public static int Run()
        {
            Transient running = Start();
            if (running.IsDeleted) return 1;
            Console.WriteLine("Game server running; Ctrl+C stops it.");
            var clock = Stopwatch.StartNew();
            while (!running.IsDeleted)
            {
                Thread.Sleep(10);
                Service.UpdateAll((float)clock.Elapsed.TotalSeconds);
                clock.Restart();
            }
            return 0;
        }

        private static IEnumerator pump(RemoteServer gameServer, ServiceServer.Lobby lobby)
        {
            while (true)
            {
                gameServer.Update();
                lobby.Update();
                yield return null;
            }
        }
    }
}
