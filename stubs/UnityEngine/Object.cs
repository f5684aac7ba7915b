// Stand-in of Unity's UnityEngine.Object: identity, destroy-makes-null, Instantiate and the object finders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;
        private readonly int m_id = --s_nextId;
        private string m_name = "";
        internal bool m_destroyed;
        internal static readonly List<(Object obj, float time)> s_pendingDestroy = new List<(Object, float)>();

        public virtual string name { get => m_name; set => m_name = value; }

        public int GetInstanceID() => m_id;

        public override int GetHashCode() => m_id;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.m_destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aa = Alive(a), ba = Alive(b);
            return aa && ba ? ReferenceEquals(a, b) : aa == ba;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => Alive(o);

        /// <summary>Marks the object for destruction at the end of the frame (after t seconds).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Alive(obj))
            {
                s_pendingDestroy.Add((obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (!Alive(obj))
            {
                return;
            }

            switch (obj)
            {
                case GameObject go:
                    go.DestroyNow();
                    break;
                case Component c:
                    c.DestroyNow();
                    break;
                default:
                    obj.m_destroyed = true;
                    break;
            }
        }

        internal static void ProcessDestroys(bool all)
        {
            for (int i = 0; i < s_pendingDestroy.Count; i++)
            {
                var (obj, time) = s_pendingDestroy[i];
                if (all || time <= Time.time)
                {
                    s_pendingDestroy.RemoveAt(i--);
                    DestroyImmediate(obj);
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                // The root is marked even when a child object or its component is passed; Unity
                // applies DontDestroyOnLoad only to root objects and just logs a warning for
                // others.
                go.transform.root.gameObject.m_dontDestroy = true;
            }
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object =>
            (T)FindObjectOfType(typeof(T), includeInactive);

        public static Object FindObjectOfType(Type type, bool includeInactive = false) =>
            FindObjectsOfType(type, includeInactive).FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            FindObjectsOfType(type: typeof(T), includeInactive).Cast<T>().ToArray();

        public static Object[] FindObjectsOfType(Type type, bool includeInactive = false)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.s_all.ToArray())
            {
                if (!go.m_destroyed && (includeInactive || go.activeInHierarchy))
                {
                    if (type.IsInstanceOfType(go))
                    {
                        found.Add(go);
                    }

                    found.AddRange(go.m_components.Where(type.IsInstanceOfType));
                }
            }

            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false);

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace = false) where T : Object =>
            (T)Clone(original, parent, instantiateInWorldSpace);

        private static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (!Alive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }

            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var so = (Object)CopyFields(original, New(original.GetType()), null);
                so.name = original.name + "(Clone)";
                return so;
            }

            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, map, true);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, map);
                }
            }

            Transform st = source.transform, ct = copy.transform;
            if (parent != null)
            {
                ct.SetParent(parent, false);
                if (worldStays)
                {
                    ct.SetPositionAndRotation(st.position, st.rotation);
                }
            }

            copy.SetActive(source.m_activeSelf);
            return map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map, bool root)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            map[source] = copy;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_activeSelf = !root && source.m_activeSelf;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            if (st is RectTransform sr)
            {
                ((RectTransform)ct).CopyFrom(sr);
            }

            foreach (Component c in source.m_components)
            {
                if (!(c is Transform))
                {
                    Component cc = copy.AddComponentRaw(c.GetType());
                    map[c] = cc;
                    if (c is Behaviour b)
                    {
                        ((Behaviour)cc).m_enabled = b.m_enabled;
                    }
                }
            }

            foreach (Transform child in st.m_children)
            {
                CopyHierarchy(child.gameObject, map, false).transform.SetParent(ct, false);
            }

            return copy;
        }

        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static object CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                // The engine's own components keep all their state; scripts only their public and [SerializeField] fields.
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
                    {
                        continue;
                    }

                    if ((engineType || f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }

            return to;
        }

        private static bool Serializable(Type t)
        {
            if (t.IsArray)
            {
                return Serializable(t.GetElementType());
            }

            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(t.GetGenericArguments()[0]);
            }

            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }

        private static object New(Type type) => type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(type, true)
            : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    var a = (Array)array.Clone();
                    for (int i = 0; i < a.Length; i++)
                    {
                        a.SetValue(CopyValue(a.GetValue(i), map), i);
                    }

                    return a;
                case IList list when value.GetType().IsGenericType:
                    var l = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        l.Add(CopyValue(item, map));
                    }

                    return l;
                case object o when o.GetType().IsClass && !(o is string):
                    return CopyFields(o, New(o.GetType()), map);
                default:
                    return value;
            }
        }
    }
}
