using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PriveZa.Analytics;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.DevOptions;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Networking.Servers;
using StickCricket.Logic.Sections;
using StickCricket.View.Analytics;
using Tech.Networking;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Boots the game once per test run the way the player does (a "StickCricketMain" object
    /// carrying StickCricketMain), for a returning player whose onboarding is done, and drives frames.
    /// The engine stand-in is one static world and the game's Globals load once per process.
    /// </summary>
    public static class TestBoot
    {
        public const float FrameStep = 0.1f;
        private static bool _booted;

        public static void Boot()
        {
            if (_booted)
            {
                return;
            }
            _booted = true;
            answerConnectivityCheck();
            // The servers the code names are on this machine, as the host sets them.
            ServerSettings.LiveServerIPAddress = ServerSettings.DevelopmentServerIPAddress = ServerFactory.LocalHost;
            if (!Engine.LiveObjects.Any(o => o.GetType().FullName == "StickCricket.View.Core.StickCricketMain"))
            {
                Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
                Engine.Reset();
                Engine.MuteLogs = true;
                // A saved profile past the onboarding, written by the game's own save code.
                File.Delete(LocalSavePlayerData.SaveFilePath);
                Globals.Intialise(new LocalSavePlayerData(), new AnalyticsManager(AnalyticsFactory.Create()));
                GameDevOptionsLogic.SkipOnBoarding();
                Assert.True(global::Player.Program.OpenScene(new[] { "StickCricket.View.Core.StickCricketMain" }));
            }
            RunUntil(() => CurrentScreen >= 0, 6000);
            if (!Globals.PlayerData.GetDataModel<OnBoardingDataModel>().IsOnBoardingComplete())
            {
                GameDevOptionsLogic.SkipOnBoarding();
            }
        }

        /// <summary>
        /// The game asks a public web address whether the internet is there before it connects to any
        /// server. Tests stay on this machine: web requests go through a local proxy that answers it.
        /// </summary>
        private static void answerConnectivityCheck()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            new Thread(() =>
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        StreamReader reader = new StreamReader(stream);
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                        }
                        byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 204 No Content\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The active screen of the current section, or -1.</summary>
        public static int CurrentScreen => Globals.SectionController?.CurrentSection?.ScreenController?.ActiveScreen?.ScreenID ?? -1;

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.Step(FrameStep);
            }
        }

        public static void RunUntil(Func<bool> condition, int maxFrames = 600)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                Engine.Step(FrameStep);
            }
            Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
        }

        /// <summary>Boots, then returns the front end to its main menu with no pop-up showing.</summary>
        public static void StartAtMainMenu()
        {
            Boot();
            if (!(Globals.SectionController.CurrentSection is FrontEndSection))
            {
                Globals.SectionController.TransitionToSection(SectionType.FrontEnd);
            }
            RunUntil(() => Globals.SectionController.CurrentSection is FrontEndSection && CurrentScreen >= 0);
            Globals.SectionController.CurrentSection.TransitionToScreen((int)FrontEndScreenType.MainMenu);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
            Frames(10);
            Globals.PopUps.CurrentPopUp?.DismissPopUp();
            Frames(5);
        }

        /// <summary>The shown component of a layout type (the last one made).</summary>
        public static T Shown<T>() where T : Component
        {
            T found = Engine.LiveObjects.OfType<T>().LastOrDefault(c => c.gameObject.activeInHierarchy);
            Assert.True(found != null, typeof(T).Name + " is not shown");
            return found;
        }

        /// <summary>The shown button whose GameObject carries this name.</summary>
        public static Button ShownButton(string name)
        {
            Button found = Engine.LiveObjects.OfType<Button>().LastOrDefault(b => b.gameObject.name == name && b.gameObject.activeInHierarchy);
            Assert.True(found != null, name + " is not shown");
            return found;
        }

        /// <summary>Taps a button as a player would, then lets the game run a second.</summary>
        public static void Click(Button button)
        {
            Assert.True(Engine.Click(button), button.gameObject.name + " can't be tapped");
            Frames(10);
        }

        public static void SetAmount(StickCricket.Logic.Consumables.ConsumableType type, int amount)
        {
            int current = Globals.ConsumablesManager.GetConsumableAmount(type);
            if (current < amount)
            {
                Globals.ConsumablesManager.AddConsumable(type, amount - current);
            }
            else if (current > amount)
            {
                Globals.ConsumablesManager.SubtractConsumable(type, current - amount);
            }
        }
    }
}
