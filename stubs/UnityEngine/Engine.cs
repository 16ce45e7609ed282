// Stands in for the Unity player loop. Engine is the one static entry the host program and tests drive:
// Step(dt) runs a frame; Reset() clears the world; Tap/PressKey/ClickGui/TypeGui/TypeInto feed input; Click/FireTrigger
// raise UI events; SetPaused raises OnApplicationPause; SetPlayerSetting overrides ProjectSettings.json; LiveObjects,
// GuiButtonsLastFrame, Errors and QuitRequested report back. Also holds the blank-world registry and message dispatch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<Object> _live = new List<Object>();
        private static int _dead;
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<(Object obj, float at)> _toDestroy = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<AsyncOperation> PendingOperations = new List<AsyncOperation>();
        internal const int DontDestroyScene = -2;

        /// <summary>Every live object (GameObjects, components, assets made at run time), oldest first.</summary>
        public static IEnumerable<Object> LiveObjects => _live.Where(o => !o._destroyed);
        /// <summary>Mutes Debug.Log* console output (tests).</summary>
        public static bool MuteLogs { get; set; }
        /// <summary>Exceptions thrown by messages and coroutines (logged and swallowed, as Unity does).</summary>
        public static List<Exception> Errors { get; } = new List<Exception>();
        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Labels of every IMGUI button drawn in the last OnGUI pass.</summary>
        public static IReadOnlyList<string> GuiButtonsLastFrame => GUI.LastButtons;

        #region Frame
        public static void Step(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            Input.BeginFrame();
            foreach (var b in behaviours()) if (!b._started && runnable(b)) { b._started = true; Invoke(b, "Start", null); }
            // Physics advances once per frame by the frame's delta, with no fixed timestep and no
            // FixedUpdate message, unlike Unity's player loop.
            Rigidbody.StepAll(Time.deltaTime);
            foreach (var b in behaviours()) if (b._started && runnable(b)) Invoke(b, "Update", null);
            Coroutines.Tick();
            foreach (var b in behaviours()) if (b._started && runnable(b)) Invoke(b, "LateUpdate", null);
            foreach (var op in PendingOperations.ToArray()) op.Tick();
            // Sent to every runnable behaviour, while Unity sends OnPreRender only to scripts on a
            // camera.
            foreach (var b in behaviours()) if (runnable(b)) Invoke(b, "OnPreRender", null);
            GUI.BeginPass();
            // OnGUI runs once per frame here, while Unity calls it several times per frame, once
            // per GUI event such as layout and repaint.
            foreach (var b in behaviours()) if (runnable(b)) Invoke(b, "OnGUI", null);
            GUI.EndPass();
            destroyDue();
        }

        public static void SetPaused(bool paused)
        {
            foreach (var b in behaviours()) if (b.gameObject.activeInHierarchy) Invoke(b, "OnApplicationPause", paused);
        }

        public static void Reset()
        {
            foreach (var o in _live.ToArray()) destroyOne(o);
            _live.Clear();
            _dead = 0;
            _behaviours.Clear();
            Errors.Clear();
            _toDestroy.Clear();
            PendingOperations.Clear();
            Coroutines.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            Resources.Reset();
            Camera._main = null;
            EventSystems.EventSystem.current = null;
            Screen.SetResolution(1080, 1920, true);
            QuitRequested = false;
        }

        /// <summary>Overrides one player setting (version, platform, isEditor, persistentDataPath) until Reset.</summary>
        public static void SetPlayerSetting(string key, object value) => Application.Override(key, value);

        public static void Tap(Vector2 screenPosition) => Input.QueueTap(screenPosition);
        public static void PressKey(KeyCode key) => Input.QueueKey(key);
        public static void ClickGui(string label) => GUI.QueueClick(label);
        public static void TypeGui(string text) => GUI.QueueText(text);

        /// <summary>Clicks a button as a tap would: only when active and interactable.</summary>
        public static bool Click(UI.Button button)
        {
            if (button == null || !button.isActiveAndEnabled || !button.interactable) return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>Raises the entries of an EventTrigger for one event type.</summary>
        public static void FireTrigger(EventSystems.EventTrigger trigger, EventSystems.EventTriggerType type, Vector2 position)
        {
            var data = new EventSystems.PointerEventData(EventSystems.EventSystem.current) { position = position };
            foreach (var e in trigger.triggers.ToArray()) if (e.eventID == type) e.callback.Invoke(data);
        }

        /// <summary>The host typing into an input field and confirming: text set (onValueChanged), then onEndEdit.</summary>
        public static void TypeInto(TMPro.TMP_InputField field, string text) => field.SubmitText(text);

        private static List<MonoBehaviour> behaviours() => _behaviours.ToList();
        private static bool runnable(Behaviour b) => !b._destroyed && b._awoken && b.enabled && b.gameObject.activeInHierarchy;
        #endregion

        #region World
        internal static void Register(Object o)
        {
            _live.Add(o);
            if (o is MonoBehaviour mb) _behaviours.Add(mb);
        }

        internal static Component AttachComponent(GameObject go, Type type)
        {
            if (type.IsAbstract || type.IsInterface) return null;
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = go;
            go._components.Add(c);
            Register(c);
            BlankWorld.Fill(c);
            Inspector.Apply(c);
            Wake(c);
            return c;
        }

        internal static Component BlankComponent(GameObject go, Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || BlankWorld.Concrete(type) == null) return null;
            return go.AddComponent(type);
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || c._destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c._awoken) { c._awoken = true; if (c is MonoBehaviour) Invoke(c, "Awake", null); }
            if (b.enabled && !c._enabledCalled && !c._destroyed) { c._enabledCalled = true; Invoke(c, "OnEnable", null); }
        }

        private static void sleep(Component c)
        {
            if (!c._enabledCalled) return;
            c._enabledCalled = false;
            Invoke(c, "OnDisable", null);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.enabled) Wake(b); else sleep(b);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var c in subtree(go).ToList())
            {
                if (now) Wake(c);
                else { sleep(c); if (c is MonoBehaviour mb) Coroutines.StopAll(mb); }
            }
        }

        private static IEnumerable<Component> subtree(GameObject go)
        {
            foreach (var c in go._components.ToArray()) yield return c;
            foreach (var t in go._transform._children.ToArray())
                if (t.gameObject._activeSelf) foreach (var c in subtree(t.gameObject)) yield return c;
        }

        internal static GameObject FindPath(string path)
        {
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            if (parts.Length == 1 && !path.StartsWith("/"))
            {
                var any = LiveObjects.OfType<GameObject>().FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy);
                if (any != null) return any;
            }
            // Where no active root has the first name, a new root GameObject of that name is made,
            // so this step never misses, while Unity's GameObject.Find gives null for a missing
            // object.
            GameObject root = LiveObjects.OfType<GameObject>().FirstOrDefault(g => g.transform._parent == null && g.name == parts[0] && g.activeInHierarchy)
                ?? new GameObject(parts[0]);
            return parts.Length == 1 ? root : root.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
        }

        internal static void DestroyLater(Object o, float delay)
        {
            if (!Object.IsNull(o)) _toDestroy.Add((o, Time.time + delay));
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o)) return;
            if (o is GameObject go && go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
            destroyOne(o);
        }

        private static void destroyDue()
        {
            var due = _toDestroy.Where(d => d.at <= Time.time).ToList();
            foreach (var d in due) { _toDestroy.Remove(d); DestroyNow(d.obj); }
        }

        private static void destroyOne(Object o)
        {
            if (o._destroyed) return;
            if (o is GameObject go)
            {
                go._dying = true;
                foreach (var t in go._transform._children.ToArray()) destroyOne(t.gameObject);
                foreach (var c in go._components.ToArray()) destroyOne(c);
            }
            else if (o is Component c)
            {
                // Destroying a Transform destroys its whole GameObject here, while Unity refuses
                // to destroy a Transform and logs an error instead.
                if (c is Transform && !c.gameObject._dying) { destroyOne(c.gameObject); return; }
                sleep(c);
                if (c._awoken && c is MonoBehaviour) Invoke(c, "OnDestroy", null);
                c.gameObject._components.Remove(c);
                if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
            }
            o._destroyed = true;
            if (++_dead > 1000 && _dead > _live.Count / 2) { _live.RemoveAll(x => x._destroyed); _dead = 0; }
            if (o is MonoBehaviour b) _behaviours.Remove(b);
        }
        #endregion

        #region Messages
        /// <summary>Calls a message method (any visibility, base types too) if the object's type defines it.</summary>
        internal static object Invoke(object target, string name, object arg)
        {
            Type type = target.GetType();
            if (!_methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg == null ? 0 : 1));
                _methods[(type, name)] = m;
            }
            if (m == null) return null;
            object result;
            try { result = m.Invoke(target, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
            if (result is IEnumerator routine && target is MonoBehaviour mb && name == "Start") mb.StartCoroutine(routine);
            return result;
        }

        internal static void Fail(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }
        #endregion
    }
}
