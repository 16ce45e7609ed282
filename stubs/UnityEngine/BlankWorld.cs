// Stands in for Unity's serialization: blank placeholders for inspector fields, inspector.json values, and Instantiate copies.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    internal static class BlankWorld
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly Assembly StubAssembly = typeof(Engine).Assembly;

        internal static bool IsStubType(Type t) => t.Assembly == StubAssembly;
        internal static bool IsObjectKind(Type t) => typeof(Object).IsAssignableFrom(t);

        private static readonly ConcurrentDictionary<Type, FieldInfo[]> _serializedFields = new ConcurrentDictionary<Type, FieldInfo[]>();

        /// <summary>Fields Unity would serialize (public or [SerializeField], not readonly/static/[NonSerialized]), base types first; found once per type.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type) => _serializedFields.GetOrAdd(type, findSerializedFields);

        /// <summary>
        /// Unlike Unity, the field's type is not checked, so public fields of types Unity skips,
        /// such as Dictionary, are counted too.
        /// </summary>
        private static FieldInfo[] findSerializedFields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(Declared))
                .Where(f => !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                .ToArray();
        }

        private static IEnumerable<FieldInfo> userFields(Type type) => SerializedFields(type).Where(f => !IsStubType(f.DeclaringType));

        /// <summary>A concrete type to add for a requested component type, or null when none fits.</summary>
        internal static Type Concrete(Type type)
        {
            if (type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
            return type.IsAbstract || type.IsInterface ? null : type;
        }

        private static int _depth;
        internal static void Fill(Object owner) => Fill(owner, owner);

        /// <summary>Gives every null inspector field its blank value (nested [Serializable] objects too).</summary>
        internal static void Fill(object target, Object owner)
        {
            if (_depth > 8) return;
            _depth++;
            try
            {
                foreach (FieldInfo f in userFields(target.GetType()))
                {
                    object value = f.GetValue(target);
                    if (value != null) continue;
                    Type t = f.FieldType;
                    // Unity leaves an unassigned object reference null. Here it gets a blank
                    // placeholder: a new GameObject, which is a child of the owner's transform
                    // when the owner is a component, or else a new asset.
                    if (IsObjectKind(t)) value = MakeBlank(t, f.Name, owner);
                    else if (t == typeof(string)) value = "";
                    else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                    else if (isList(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t)) value = Activator.CreateInstance(t);
                    else if (isSerializableClass(t)) Fill(value = Activator.CreateInstance(t), owner);
                    if (value != null) f.SetValue(target, value);
                }
            }
            finally { _depth--; }
        }

        private static bool isList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        internal static bool isSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !IsObjectKind(t) && !typeof(Delegate).IsAssignableFrom(t)
            && !t.IsGenericType && t.GetConstructor(Type.EmptyTypes) != null;

        /// <summary>A blank placeholder of an object kind: a child carrying the component, the child itself, or a blank asset.</summary>
        internal static Object MakeBlank(Type type, string name, Object owner)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // Abstract or base component types such as MonoBehaviour have no type to add, so
                // the field stays null.
                if (typeof(Component).IsAssignableFrom(type) && Concrete(type) == null) return null;
                Transform host = (owner as Component)?.transform;
                var go = new GameObject(name);
                if (host != null) go.transform.SetParent(host, false);
                else go._template = true;
                if (type == typeof(GameObject)) return go;
                return go.GetComponent(type);
            }
            return BlankAsset(type, name);
        }

        internal static Object BlankAsset(Type type, string name)
        {
            // An abstract Texture is made as a Texture2D; any other abstract asset type gives
            // null.
            if (type.IsAbstract) type = type == typeof(Texture) ? typeof(Texture2D) : null;
            if (type == null) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type, name);
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            Engine.Register(asset);
            return asset;
        }

        #region Instantiate
        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = (original as GameObject) ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object copy = original.ShallowCopy();
                copy._id = Object.NextId();
                copy.name = original.name + "(Clone)";
                Engine.Register(copy);
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject dst = cloneTree(src, map);
            foreach (var c in map.Values.OfType<Component>().ToList()) remap(c, map);
            dst.name = src.name + "(Clone)";
            dst._scene = SceneManagement.SceneManager.ActiveHandle;
            Vector3 pos = src.transform.position; Quaternion rot = src.transform.rotation;
            if (parent != null) dst.transform.SetParent(parent, false);
            if (worldStays || parent == null) { dst.transform.position = pos; dst.transform.rotation = rot; }
            Engine.ActiveChanged(dst, false);
            return map[original];
        }

        private static GameObject cloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, true) { _activeSelf = src._activeSelf, layer = src.layer, tag = src.tag };
            map[src] = dst;
            foreach (Component c in src._components.Where(c => !c._destroyed))
            {
                Component cc;
                if (IsStubType(c.GetType())) cc = (Component)c.ShallowCopy();
                else
                {
                    cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    foreach (FieldInfo f in userFields(c.GetType())) f.SetValue(cc, f.GetValue(c));
                }
                cc._id = Object.NextId();
                cc._gameObject = dst;
                cc._awoken = cc._started = cc._enabledCalled = false;
                cc.OnCloned();
                dst._components.Add(cc);
                Engine.Register(cc);
                if (cc is Transform t) dst._transform = t;
                map[c] = cc;
            }
            foreach (Transform child in src._transform._children.ToArray())
            {
                GameObject cd = cloneTree(child.gameObject, map);
                cd._transform._parent = dst._transform;
                cd._scene = -1;
                dst._transform._children.Add(cd._transform);
            }
            return dst;
        }

        /// <summary>Points a copy's references into the copied hierarchy; collections and [Serializable] values are copied too.</summary>
        private static void remap(Component c, Dictionary<Object, Object> map)
        {
            IEnumerable<FieldInfo> fields = IsStubType(c.GetType())
                ? allFields(c.GetType()).Where(f => !f.IsInitOnly)
                : userFields(c.GetType());
            foreach (FieldInfo f in fields) f.SetValue(c, remapValue(f.GetValue(c), map, 0));
        }

        private static IEnumerable<FieldInfo> allFields(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared)) yield return f;
        }

        private static object remapValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object n) ? n : o;
                // Unity copies an event's persistent listeners into the clone; here each
                // UnityEvent in a copy starts empty.
                case Events.UnityEventBase _: return Activator.CreateInstance(v.GetType());
                case Array a:
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(remapValue(copy.GetValue(i), map, depth + 1), i);
                    return copy;
            }
            Type t = v.GetType();
            if (isList(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) list.Add(remapValue(e, map, depth + 1));
                return list;
            }
            if (depth > 8 || IsStubType(t) || !isSerializableClass(t)) return v;
            object item = Activator.CreateInstance(t);
            foreach (FieldInfo f in SerializedFields(t)) f.SetValue(item, remapValue(f.GetValue(v), map, depth + 1));
            return item;
        }
        #endregion
    }

    /// <summary>inspector.json: serialized values per type name, then per "TypeName:objectName" (one asset of a group), applied when a component or asset is made.</summary>
    internal static class Inspector
    {
        private static JObject _data;

        internal static void Reset() => _data = null;

        private static JObject data
        {
            get
            {
                if (_data != null) return _data;
                string path = Path.Combine(Resources.Root, "inspector.json");
                _data = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
                return _data;
            }
        }

        /// <summary>
        /// Values for base types are set first and those for the type itself later, then the
        /// "TypeName:objectName" entry, so the most specific value for a field wins.
        /// </summary>
        internal static void Apply(Object obj)
        {
            var chain = new List<Type>();
            for (Type t = obj.GetType(); t != null && !BlankWorld.IsStubType(t); t = t.BaseType) chain.Insert(0, t);
            foreach (Type t in chain)
                if (data[t.Name] is JObject entry)
                    foreach (JProperty p in entry.Properties()) set(obj, p.Name, p.Value);
            if (data[obj.GetType().Name + ":" + obj.name] is JObject own)
                foreach (JProperty p in own.Properties()) set(obj, p.Name, p.Value);
        }

        private static void set(Object obj, string fieldName, JToken value)
        {
            FieldInfo f = BlankWorld.SerializedFields(obj.GetType()).LastOrDefault(x => x.Name == fieldName);
            if (f == null) { Debug.LogWarning($"inspector.json: {obj.GetType().Name} has no field {fieldName}"); return; }
            Type t = f.FieldType;
            Type element = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            // An integer in place of an array or list of objects makes that many blank
            // placeholders named "field[i]", e.g. 3 for a Sprite[] field gives three blank
            // sprites; Unity data holds references instead.
            if (element != null && BlankWorld.IsObjectKind(element) && value.Type == JTokenType.Integer)
            {
                int n = value.Value<int>();
                Array items = Array.CreateInstance(element, n);
                for (int i = 0; i < n; i++) items.SetValue(BlankWorld.MakeBlank(element, $"{fieldName}[{i}]", obj), i);
                f.SetValue(obj, t.IsArray ? items : Activator.CreateInstance(t, items));
            }
            else if (element != null && BlankWorld.isSerializableClass(element) && value.Type == JTokenType.Integer)
            {
                Array items = Array.CreateInstance(element, value.Value<int>());
                for (int i = 0; i < items.Length; i++) { object item = Activator.CreateInstance(element); BlankWorld.Fill(item, obj); items.SetValue(item, i); }
                f.SetValue(obj, t.IsArray ? items : Activator.CreateInstance(t, items));
            }
            else if (BlankWorld.IsObjectKind(t)) { if (value.Type == JTokenType.Null) f.SetValue(obj, null); }
            else
            {
                UnityJson.Owner = obj;
                UnityJson.Prefix = fieldName;
                try
                {
                    if (value is JObject && !t.IsValueType && f.GetValue(obj) is object current) UnityJson.Serializer.Populate(value.CreateReader(), current);
                    else f.SetValue(obj, value.ToObject(t, UnityJson.Serializer));
                }
                finally { UnityJson.Owner = null; UnityJson.Prefix = ""; }
            }
        }
    }

    /// <summary>Newtonsoft.Json set up with Unity's rules: public and [SerializeField] fields, no properties.</summary>
    internal static class UnityJson
    {
        private sealed class Resolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                BlankWorld.SerializedFields(objectType).Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        /// <summary>An object reference inside JSON values is a blank placeholder (named after its path); only read here.</summary>
        private sealed class BlankObjectConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => BlankWorld.IsObjectKind(objectType);
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                int at = Prefix.Length > 0 ? reader.Path.IndexOf(Prefix, StringComparison.Ordinal) : -1;
                string name = at >= 0 ? reader.Path.Substring(at) : reader.Path;
                reader.Skip();
                return BlankWorld.MakeBlank(objectType, name, Owner);
            }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
        }

        internal static Object Owner;
        internal static string Prefix = "";

        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new Resolver(),
            Converters = { new BlankObjectConverter() },
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };
        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(Settings);
    }
}
