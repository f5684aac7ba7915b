// Stand-in of Unity's GameObject: components, active state with the lifecycle calls, tags and finders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_dontDestroy;
        internal int m_scene;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_scene = SceneManager.s_active;
            var t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            t.m_gameObject = this;
            m_components.Add(t);
            s_all.Add(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public GameObject gameObject => this;

        public Transform transform => (Transform)m_components[0];

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Scene scene => new Scene(transform.root.gameObject.m_dontDestroy ? -2 : transform.root.gameObject.m_scene);

        public bool activeSelf => m_activeSelf;

        /// <summary>
        /// A destroyed object reads as inactive here; in Unity, using a destroyed GameObject's
        /// members throws MissingReferenceException.
        /// </summary>
        public bool activeInHierarchy => !m_destroyed && m_activeSelf && (transform.m_parent == null || transform.m_parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            // SetActive on a destroyed object returns quietly here, where Unity throws
            // MissingReferenceException.
            if (m_activeSelf == value || m_destroyed)
            {
                return;
            }

            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (was != activeInHierarchy)
            {
                ActiveChanged(value);
            }
        }

        /// <summary>Raises Awake/OnEnable or OnDisable down the hierarchy after activeInHierarchy turned to <paramref name="active"/>.</summary>
        internal void ActiveChanged(bool active)
        {
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed || activeInHierarchy != active)
                {
                    continue;
                }

                if (active)
                {
                    c.Activate();
                }
                else
                {
                    c.Deactivate();
                }
            }

            foreach (Transform child in transform.m_children.ToArray())
            {
                if (child.gameObject.m_activeSelf)
                {
                    child.gameObject.ActiveChanged(active);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return null;
            }

            if (componentType == typeof(RectTransform))
            {
                return transform as RectTransform ?? transform.ToRect();
            }

            foreach (RequireComponent r in componentType.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                {
                    if (t != null && GetComponent(t) == null)
                    {
                        AddComponent(t);
                    }
                }
            }

            Component c = AddComponentRaw(componentType);
            if (activeInHierarchy)
            {
                c.Activate();
            }

            return c;
        }

        internal Component AddComponentRaw(Type type)
        {
            Component c;
            Component.s_creating = this;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            finally
            {
                Component.s_creating = null;
            }

            c.m_gameObject = this;
            m_components.Add(c);
            if (Component.Magic(type).Any)
            {
                Component.s_live.Add(c);
            }

            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => m_components.FirstOrDefault(c => !c.m_destroyed && type.IsInstanceOfType(c));

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();

        public Component[] GetComponents(Type type) => m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        public Component GetComponentInChildren(Type type, bool includeInactive = false) => InChildren(type, includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        public T GetComponentInParent<T>(bool includeInactive = false) => (T)(object)GetComponentInParent(typeof(T), includeInactive);

        public Component GetComponentInParent(Type type, bool includeInactive = false) => InParent(type, includeInactive).FirstOrDefault();

        public T[] GetComponentsInParent<T>(bool includeInactive = false) => InParent(typeof(T), includeInactive).Cast<T>().ToArray();

        private IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }

            foreach (Component c in GetComponents(type))
            {
                yield return c;
            }

            foreach (Transform child in transform.m_children.ToArray())
            {
                foreach (Component c in child.gameObject.InChildren(type, includeInactive))
                {
                    yield return c;
                }
            }
        }

        private IEnumerable<Component> InParent(Type type, bool includeInactive)
        {
            for (Transform t = transform; t != null; t = t.m_parent)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    foreach (Component c in t.gameObject.GetComponents(type))
                    {
                        yield return c;
                    }
                }
            }
        }

        public void BroadcastMessage(string methodName, object parameter = null)
        {
            foreach (Component c in InChildren(typeof(MonoBehaviour), false).ToArray())
            {
                Component.Call(c, methodName, parameter, true);
            }
        }

        internal void DestroyNow()
        {
            if (m_destroyed)
            {
                return;
            }

            if (activeInHierarchy)
            {
                foreach (Component c in m_components.ToArray())
                {
                    c.Deactivate();
                }
            }

            foreach (Transform child in transform.m_children.ToArray())
            {
                child.gameObject.DestroyNow();
            }

            foreach (Component c in m_components.ToArray())
            {
                c.DestroyNow();
            }

            // Its Transform goes with it (compares equal to null), as in the engine.
            m_destroyed = transform.m_destroyed = true;
            transform.m_parent?.m_children.Remove(transform);
            transform.m_parent = null;
            s_all.Remove(this);
        }
    }
}
