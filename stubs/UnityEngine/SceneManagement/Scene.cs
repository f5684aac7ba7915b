// Stand-in of Unity's Scene: a handle on a loaded scene of SceneManager.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly int m_Handle;

        internal Scene(int handle)
        {
            m_Handle = handle;
        }

        public string name => SceneManager.Info(m_Handle).name;

        public int buildIndex => SceneManager.Info(m_Handle).buildIndex;

        public bool isLoaded => SceneManager.Info(m_Handle).loaded;

        public int handle => m_Handle;

        /// <summary>
        /// An unloaded scene does not throw here, unlike Unity, which throws an ArgumentException.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            int h = m_Handle;
            return GameObject.s_all.Where(g => g.transform.m_parent == null && g.scene.m_Handle == h).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;

        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;

        public override bool Equals(object other) => other is Scene s && s == this;

        public override int GetHashCode() => m_Handle;
    }
}
