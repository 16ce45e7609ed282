using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StickCricket.Logic.Networking.Servers;
using Tech.Networking;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>
    /// The host's part of the game: what the engine's player does. It opens the main scene (or a scene holding the
    /// components named as arguments), fills each stadium scene as it loads, runs the frames at a fixed step and
    /// feeds them typed input.
    /// Commands (standard input, or a file named as the first argument):
    /// click PATH|LABEL, type PATH TEXT, tap left|right, key KEYCODE, pause on|off, wait SECONDS, show, quit.
    /// With "server" as the argument it runs the dedicated game server instead.
    /// </summary>
    public static class Program
    {
        private const float FrameStep = 1f / 30f;

        public static int Main(string[] args)
        {
            // The servers the code names are on this machine.
            ServerSettings.LiveServerIPAddress = ServerSettings.DevelopmentServerIPAddress = ServerFactory.LocalHost;
            if (args.Length > 0 && args[0] == "server") return GameServer.Run();
            TextReader commands = Console.In;
            var components = new List<string>();
            foreach (var arg in args)
            {
                if (File.Exists(arg)) commands = new StreamReader(arg);
                else components.Add(arg);
            }
            if (components.Count == 0) components.Add("StickCricket.View.Core.StickCricketMain");
            Network.ConnectivityEndpoint.Start();
            if (!OpenScene(components)) return 1;

            string line;
            while (!Engine.QuitRequested && (line = commands.ReadLine()) != null)
            {
                if (!Run(line.Trim())) break;
            }
            return 0;
        }

        /// <summary>Creates one GameObject per component type name and adds the component, as a scene would.</summary>
        public static bool OpenScene(IEnumerable<string> typeNames)
        {
            SceneManager.sceneLoaded -= fillStadiumScene;
            SceneManager.sceneLoaded += fillStadiumScene;
            var game = Assembly.Load("Game");
            foreach (var name in typeNames)
            {
                var type = game.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name);
                if (type == null || !typeof(Component).IsAssignableFrom(type))
                {
                    Console.WriteLine($"The component {name} isn't there.");
                    return false;
                }
                var holder = new GameObject(type.Name);
                if (type.Name == "StickCricketMain") addForceStorePopUp(holder);
                holder.AddComponent(type);
            }
            return true;
        }

        /// <summary>The main scene's force-update pop-up: hidden, its button calling GotoStore.</summary>
        private static void addForceStorePopUp(GameObject main)
        {
            GameObject popUp = main.transform.Find("ScreenCanvas/ForceStorePopUpScreen").gameObject;
            popUp.SetActive(false);
            popUp.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(popUp.AddComponent<ForceStorePopUp>().GotoStore);
        }

        /// <summary>A stadium scene ("Level...") loads holding the stadium's components; the active scene stays as it was.</summary>
        private static void fillStadiumScene(Scene scene, LoadSceneMode mode)
        {
            if (!scene.name.StartsWith("Level")) return;
            Scene active = SceneManager.GetActiveScene();
            SceneManager.SetActiveScene(scene);
            OpenScene(new[] { "StadiumSceneReferences", "StadiumEnvironmentReferences", "StadiumTargetReferences" });
            SceneManager.SetActiveScene(active);
        }

        /// <summary>Runs one command; false on quit. A handler that throws is logged and the frames go on.</summary>
        public static bool Run(string line)
        {
            try
            {
                return run(line);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Wait(FrameStep);
                return true;
            }
        }

        private static bool run(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return true;
            switch (parts[0])
            {
                case "click":
                    var label = line.Substring(6).Trim();
                    var target = Find(label);
                    var button = target == null ? null : target.GetComponents<UnityEngine.UI.Button>().FirstOrDefault();
                    var trigger = target == null ? null : target.GetComponents<UnityEngine.EventSystems.EventTrigger>().FirstOrDefault();
                    if (button != null) Engine.Click(button);
                    else if (trigger != null) tapTrigger(trigger);
                    else Engine.ClickGui(label);
                    Wait(FrameStep);
                    break;
                case "type":
                    var field = Find(parts[1]);
                    var input = field == null ? null : field.GetComponents<TMPro.TMP_InputField>().FirstOrDefault();
                    var text = parts.Length > 2 ? parts[2] : "";
                    if (input != null) Engine.TypeInto(input, text);
                    else Engine.TypeGui(text);
                    Wait(FrameStep);
                    break;
                case "tap":
                    Engine.Tap(new Vector2(parts[1] == "left" ? Screen.width * 0.25f : Screen.width * 0.75f, Screen.height * 0.5f));
                    Wait(FrameStep);
                    break;
                case "key":
                    if (!Enum.TryParse(parts[1], out KeyCode key))
                    {
                        Console.WriteLine($"Unknown key: {parts[1]}");
                        break;
                    }
                    Engine.PressKey(key);
                    Wait(FrameStep);
                    break;
                case "pause":
                    Engine.SetPaused(parts[1] == "on");
                    Wait(FrameStep);
                    break;
                case "wait":
                    Wait(float.Parse(parts[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine($"Unknown command: {line}");
                    break;
            }
            return true;
        }

        /// <summary>A tap on an object that listens through an EventTrigger: pointer down, then up.</summary>
        private static void tapTrigger(UnityEngine.EventSystems.EventTrigger trigger)
        {
            Vector2 at = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
            Engine.FireTrigger(trigger, UnityEngine.EventSystems.EventTriggerType.PointerDown, at);
            Engine.FireTrigger(trigger, UnityEngine.EventSystems.EventTriggerType.PointerUp, at);
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f && !Engine.QuitRequested; t += FrameStep) Engine.Step(FrameStep);
        }

        /// <summary>
        /// The active object at a hierarchy path, without creating anything. A segment "Name#N" is the N-th active
        /// object of that name at its level (from 1); a plain name is the first.
        /// </summary>
        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            var level = Roots().Select(g => g.transform).ToList();
            Transform found = null;
            foreach (var segment in names)
            {
                var name = segment;
                int nth = 1, hash = segment.LastIndexOf('#');
                if (hash > 0 && int.TryParse(segment.Substring(hash + 1), out nth)) name = segment.Substring(0, hash);
                else nth = 1;
                found = level.Where(t => t.name == name && t.gameObject.activeInHierarchy).Skip(nth - 1).FirstOrDefault();
                if (found == null) return null;
                level = Enumerable.Range(0, found.childCount).Select(found.GetChild).ToList();
            }
            return found.gameObject;
        }

        public static void Show()
        {
            foreach (var root in Roots()) Show(root.transform, 0);
            foreach (var label in Engine.GuiButtonsLastFrame) Console.WriteLine($"[button] {label}");
        }

        private static IEnumerable<GameObject> Roots()
        {
            return Engine.LiveObjects.OfType<GameObject>().Where(g => g.transform.parent == null && g.activeInHierarchy);
        }

        private static void Show(Transform node, int depth)
        {
            var tmp = node.GetComponents<TMPro.TMP_Text>().FirstOrDefault();
            var ui = node.GetComponents<UnityEngine.UI.Text>().FirstOrDefault();
            var shown = tmp != null ? $": \"{tmp.text}\"" : ui != null ? $": \"{ui.text}\"" : "";
            Console.WriteLine($"{new string(' ', depth * 2)}{node.name}{shown}");
            for (int i = 0; i < node.childCount; i++)
            {
                var child = node.GetChild(i);
                if (child.gameObject.activeSelf) Show(child, depth + 1);
            }
        }
    }
}
