// Stand-in of Unity's Component: owner access and the engine's lifecycle calls (magic methods found by reflection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal static GameObject s_creating;
        internal static readonly List<Component> s_live = new List<Component>();
        private static readonly Dictionary<Type, MagicMethods> s_magic = new Dictionary<Type, MagicMethods>();
        internal GameObject m_gameObject;
        internal bool m_awoken, m_enableCalled, m_started;

        protected Component()
        {
            m_gameObject = s_creating;
        }

        /// <summary>
        /// Once this component is destroyed this stub still returns its former owner, whereas Unity
        /// throws a MissingReferenceException when a destroyed component's gameObject is read.
        /// </summary>
        public GameObject gameObject => m_gameObject;

        public Transform transform => m_gameObject.transform;

        public override string name { get => m_gameObject.name; set => m_gameObject.name = value; }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => m_gameObject.GetComponent(type);

        public bool TryGetComponent<T>(out T component) => m_gameObject.TryGetComponent(out component);

        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>(bool includeInactive = false) => m_gameObject.GetComponentInParent<T>(includeInactive);

        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_gameObject.GetComponentsInParent<T>(includeInactive);

        internal virtual bool IsEnabled => true;

        internal bool Running => !m_destroyed && m_awoken && IsEnabled && m_gameObject.activeInHierarchy;

        /// <summary>The owner became active in the hierarchy (or this was added to an active owner): Awake once, then OnEnable.</summary>
        internal void Activate()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                Call(this, "Awake");
            }

            if (IsEnabled && !m_enableCalled && !m_destroyed && m_gameObject.activeInHierarchy)
            {
                m_enableCalled = true;
                Call(this, "OnEnable");
            }
        }

        internal virtual void Deactivate()
        {
            if (m_enableCalled)
            {
                m_enableCalled = false;
                Call(this, "OnDisable");
            }
        }

        internal void DestroyNow()
        {
            // This returns without any message for a Transform whose GameObject is not destroyed;
            // Unity refuses to destroy such a Transform and logs an error.
            if (m_destroyed || this is Transform && !m_gameObject.m_destroyed)
            {
                return;
            }

            Deactivate();
            if (m_awoken)
            {
                Call(this, "OnDestroy");
            }

            m_destroyed = true;
            m_gameObject.m_components.Remove(this);
            s_live.Remove(this);
        }

        internal sealed class MagicMethods
        {
            public readonly Dictionary<string, MethodInfo> Found = new Dictionary<string, MethodInfo>();
            public bool Any;
            public int Order;
        }

        internal static MagicMethods Magic(Type type)
        {
            if (!s_magic.TryGetValue(type, out MagicMethods m))
            {
                m = new MagicMethods { Order = type.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0 };
                foreach (string name in new[] { "Start", "Update", "LateUpdate", "FixedUpdate" })
                {
                    if (Find(type, name, 0) != null)
                    {
                        m.Any = true;
                    }
                }

                s_magic[type] = m;
            }

            return m;
        }

        private static MethodInfo Find(Type type, string name, int args)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == args)
                    {
                        return mi;
                    }
                }
            }

            return null;
        }

        internal static bool Has(Component c, string name)
        {
            MagicMethods m = Magic(c.GetType());
            if (!m.Found.TryGetValue(name, out MethodInfo mi))
            {
                m.Found[name] = mi = Find(c.GetType(), name, 0);
            }

            return mi != null;
        }

        /// <summary>Calls the named method (with no argument, or one when <paramref name="arg"/> is given and the method takes one);
        /// exceptions are logged as the engine does. Returns what the method returned.</summary>
        internal static object Call(Component c, string name, object arg = null, bool withArg = false)
        {
            MethodInfo mi = null;
            if (withArg)
            {
                mi = Find(c.GetType(), name, 1);
            }

            if (mi == null)
            {
                withArg = false;
                if (!Has(c, name))
                {
                    return null;
                }

                mi = Magic(c.GetType()).Found[name];
            }

            try
            {
                return mi.Invoke(c, withArg ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException, c);
                return null;
            }
        }
    }
}
