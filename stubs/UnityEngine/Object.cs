// Stands in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour (a blank-world object model).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        internal int _id = NextId();
        internal static int NextId() => ++_nextId;
        internal bool _destroyed;
        private string _name = "";

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => _name;
        internal virtual void SetName(string value) => _name = value ?? "";

        public override string ToString() => $"{name} ({GetType().Name})";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => _id;

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o._destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.OnShallowCopied(); return o; }
        internal virtual void OnShallowCopied() { }

        public static T Instantiate<T>(T original) where T : Object => (T)BlankWorld.Clone(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)BlankWorld.Clone(original, parent, false);
        public static Object Instantiate(Object original) => BlankWorld.Clone(original, null, false);

        public static void Destroy(Object obj) => Engine.DestroyLater(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = (target as GameObject) ?? (target as Component)?.gameObject;
            // Moves the root of the target's hierarchy into Engine.DontDestroyScene, so passing a
            // child carries its whole tree; Unity acts only on root objects and warns otherwise.
            if (go != null) go.transform.root.gameObject._scene = Engine.DontDestroyScene;
        }
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.LiveObjects.OfType<T>()
            .Where(o => !(o is Component c) || c.gameObject.activeInHierarchy).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal int _scene = -1;
        internal bool _template, _dying;

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _scene = SceneManager.ActiveHandle;
            Engine.Register(this);
            // Every GameObject made this way gets a RectTransform as its transform, where Unity
            // gives a plain Transform.
            _transform = (Transform)Engine.AttachComponent(this, typeof(RectTransform));
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool bare)
        {
            this.name = name;
            Engine.Register(this);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public Scene scene => SceneManager.ByHandle(_transform.root.gameObject._scene);
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => !_destroyed && _activeSelf && (_transform._parent == null ? !_template : _transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            Engine.ActiveChanged(this, wasActive);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return _transform;
            return Engine.AttachComponent(this, type);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        /// <summary>
        /// A missing component falls back to Engine.BlankComponent here, where Unity returns null.
        /// </summary>
        public Component GetComponent(Type type) => FindComponent(type) ?? Engine.BlankComponent(this, type);
        internal Component FindComponent(Type type) => _components.FirstOrDefault(c => !c._destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => _components.Where(c => !c._destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T found = GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
            // With nothing found in the hierarchy this falls back to GetComponent, so it can also
            // give a blank component rather than Unity's null.
            return found != null ? found : GetComponent<T>();
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            collect(this, includeInactive, list);
            return list.ToArray();
        }
        private static void collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (Transform child in go._transform._children.ToArray()) collect(child.gameObject, includeInactive, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t._parent)
            {
                Component c = t.gameObject.FindComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            // Also falls back to GetComponent and its blank component; Unity returns null when no
            // object up the chain has one.
            return GetComponent<T>();
        }

        public static GameObject Find(string name) => Engine.FindPath(name);
    }

    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken, _started, _enabledCalled;

        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject?._transform;
        public string tag { get => _gameObject.tag; set => _gameObject.tag = value; }
        internal override string GetName() => _gameObject != null ? _gameObject.name : base.GetName();
        internal override void SetName(string value) { if (_gameObject != null) _gameObject.name = value; else base.SetName(value); }

        public bool CompareTag(string t) => _gameObject.tag == t;
        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => _gameObject.GetComponent(type);
        public T[] GetComponents<T>() => _gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => _gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => _gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => _gameObject.GetComponentInParent<T>();

        /// <summary>Hook for a copy made by Instantiate: drop per-instance state (listeners etc).</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; Engine.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => _enabled && _gameObject != null && _gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);
    }
}
