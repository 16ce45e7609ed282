using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PriveZa.Analytics;
using StickCricket.Logic.Consumables;
using StickCricket.Logic.Core;
using StickCricket.Logic.Data;
using StickCricket.Logic.DevOptions;
using StickCricket.Logic.Screens.FrontEnd;
using StickCricket.Logic.Networking.Servers;
using StickCricket.View.Analytics;
using Tech.Flow;
using Tech.Networking;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Every test class derives from this: each test starts in a process as it was before the first test.
    /// </summary>
    public abstract class IsolatedTest
    {
        protected IsolatedTest()
        {
            TestBoot.Reset();
        }
    }

    /// <summary>
    /// Boots the game the way the player does (a "StickCricketMain" object carrying StickCricketMain) and
    /// drives frames. Reset (run before each test by IsolatedTest) puts back what a test leaves behind: the
    /// engine stand-in is one static world, and the game and the SDK stand-ins keep their services in statics.
    /// </summary>
    public static class TestBoot
    {
        private const float FrameStep = 0.1f;
        private const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly string TestData = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        private static int _testNumber;
        private static List<(object owner, FieldInfo field, object value)> _firstValues;
        private static List<object> _firstEmptyCollections;

        /// <summary>
        /// Stops the servers and drops the flow's transients, blanks the engine world, sets every static
        /// field of the game and the stand-ins back to its first value and gives the test a fresh
        /// persistent-data folder.
        /// </summary>
        public static void Reset()
        {
            Network.ConnectivityEndpoint.Start();
            if (_firstValues == null)
            {
                takeFirstValues();
            }
            foreach (Transient transient in allTransients.ToArray())
            {
                try
                {
                    (transient as IDisposable)?.Dispose();
                    transient.Delete();
                }
                catch (Exception)
                {
                }
            }
            Engine.Reset();
            foreach (var (owner, field, value) in _firstValues)
            {
                field.SetValue(owner, value);
            }
            foreach (object collection in _firstEmptyCollections)
            {
                collection.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(collection, null);
            }
            deleteTestData();
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(TestData, (++_testNumber).ToString()));
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", null);
            Engine.MuteLogs = true;
            // The servers the code names are on this machine, as the host sets them.
            ServerSettings.LiveServerIPAddress = ServerSettings.DevelopmentServerIPAddress = ServerFactory.LocalHost;
        }

        /// <summary>The remote config values an operator sets (JSON, key to value), fetched at the next boot.</summary>
        public static void SetRemoteConfig(string json)
        {
            string path = Path.Combine(TestData, "remote-config-" + _testNumber + ".json");
            Directory.CreateDirectory(TestData);
            File.WriteAllText(path, json);
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", path);
        }

        private static List<Transient> allTransients => (List<Transient>)typeof(Transient).GetField("AllTransients", Statics).GetValue(null);

        /// <summary>Every live transient of the process, the in-process server's included.</summary>
        public static List<Transient> LiveTransients() => allTransients.Where(t => !t.IsDeleted).ToList();

        /// <summary>
        /// Records the statics of the game and the stand-ins (the connectivity endpoint aside) as the first
        /// test finds them: the value of each writable one, the fields of the objects they hold, and which
        /// collections start empty.
        /// </summary>
        private static void takeFirstValues()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => deleteTestData();
            Assembly[] assemblies = { typeof(Globals).Assembly, typeof(Engine).Assembly };
            _firstValues = new List<(object, FieldInfo, object)>();
            _firstEmptyCollections = new List<object>();
            foreach (Type type in assemblies.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters && t.Namespace != "Network"))
            {
                foreach (FieldInfo field in type.GetFields(Statics).Where(f => !f.IsLiteral))
                {
                    try
                    {
                        takeFirstValue(field, field.GetValue(null), assemblies);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static void deleteTestData()
        {
            if (Directory.Exists(TestData))
            {
                Directory.Delete(TestData, true);
            }
        }

        private static void takeFirstValue(FieldInfo field, object value, Assembly[] assemblies)
        {
            if (!field.IsInitOnly)
            {
                _firstValues.Add((null, field, value));
            }
            if (value == null || value is Delegate || value.GetType().IsValueType)
            {
                return;
            }
            if (assemblies.Contains(value.GetType().Assembly))
            {
                for (Type t = value.GetType(); t != typeof(object); t = t.BaseType)
                {
                    _firstValues.AddRange(t.GetFields(Fields).Select(f => (value, f, f.GetValue(value))));
                }
            }
            else if (value.GetType().GetProperty("Count")?.GetValue(value) is 0 && value.GetType().GetMethod("Clear", Type.EmptyTypes) != null)
            {
                _firstEmptyCollections.Add(value);
            }
        }

        /// <summary>
        /// Opens the main scene as the player does and runs until a section shows its first screen: for a
        /// returning player whose onboarding is done (a profile written first by the game's own save code),
        /// or on a fresh save.
        /// </summary>
        public static void Boot(bool onBoardingDone = true)
        {
            if (onBoardingDone)
            {
                Globals.Intialise(new LocalSavePlayerData(), new AnalyticsManager(AnalyticsFactory.Create()));
                GameDevOptionsLogic.SkipOnBoarding();
            }
            Assert.True(global::Player.Program.OpenScene(new[] { "StickCricket.View.Core.StickCricketMain" }));
            RunUntil(() => CurrentScreen >= 0, 6000);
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

        /// <summary>Runs frames until the condition holds; sleepMs gives the servers' threads real time each frame.</summary>
        public static void RunUntil(Func<bool> condition, int maxFrames = 600, int sleepMs = 0)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                Engine.Step(FrameStep);
                if (sleepMs > 0)
                {
                    System.Threading.Thread.Sleep(sleepMs);
                }
            }
            Assert.True(condition(), "condition not reached in " + maxFrames + " frames");
        }

        /// <summary>Boots and runs until the front end's main menu has settled.</summary>
        public static void StartAtMainMenu()
        {
            Boot();
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.MainMenu);
            Frames(35);
        }

        /// <summary>Taps the main menu's play button and waits on the level select.</summary>
        public static void OpenLevelSelect()
        {
            Click(Shown<MainMenuScreenLayout>().PlayButton);
            RunUntil(() => CurrentScreen == (int)FrontEndScreenType.LevelSelect);
            Frames(10);
        }

        /// <summary>Taps a level select card; a card off centre first scrolls, then takes the second tap.</summary>
        public static void TapStadium(int index)
        {
            EventTrigger trigger = Engine.LiveObjects.OfType<LevelSelectCarouselLayout>()
                .Where(l => l.gameObject.activeInHierarchy).ElementAt(index).GetComponent<EventTrigger>();
            for (int tap = 0; tap < 2 && CurrentScreen == (int)FrontEndScreenType.LevelSelect && !Globals.PopUps.IsShowingPopUp; tap++)
            {
                Engine.FireTrigger(trigger, EventTriggerType.PointerDown, Vector2.zero);
                Engine.FireTrigger(trigger, EventTriggerType.PointerUp, Vector2.zero);
                Frames(20);
            }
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

        public static int Amount(ConsumableType type) => Globals.ConsumablesManager.GetConsumableAmount(type);

        public static void SetAmount(ConsumableType type, int amount)
        {
            int current = Amount(type);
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
