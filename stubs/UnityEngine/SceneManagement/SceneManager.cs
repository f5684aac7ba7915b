// Stand-in of Unity's SceneManager: named scenes (no scene files), loading destroys the previous scene's objects.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<(string name, int buildIndex, bool loaded)> s_scenes =
            new List<(string, int, bool)> { ("DontDestroyOnLoad", -1, true), ("Main", 0, true) };

        internal static int s_active = 1;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        internal static (string name, int buildIndex, bool loaded) Info(int handle) =>
            handle == -2 ? s_scenes[0] : handle > 0 && handle < s_scenes.Count ? s_scenes[handle] : (null, -1, false);

        public static Scene GetActiveScene() => new Scene(s_active);

        /// <summary>Loads an empty scene of that name (there are no scene files); the start spawns its objects.
        /// <paramref name="buildIndex"/> is -1 for a scene that is not in the build, as the platform's bundled scenes.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single, int buildIndex = -1)
        {
            if (mode == LoadSceneMode.Single)
            {
                for (int h = 1; h < s_scenes.Count; h++)
                {
                    if (s_scenes[h].loaded)
                    {
                        var unloaded = new Scene(h);
                        foreach (GameObject root in unloaded.GetRootGameObjects())
                        {
                            Object.DestroyImmediate(root);
                        }

                        s_scenes[h] = (s_scenes[h].name, s_scenes[h].buildIndex, false);
                        sceneUnloaded?.Invoke(unloaded);
                    }
                }
            }

            s_scenes.Add((sceneName, buildIndex, true));
            var scene = new Scene(s_scenes.Count - 1);
            if (mode == LoadSceneMode.Single)
            {
                s_active = scene.m_Handle;
            }

            sceneLoaded?.Invoke(scene, mode);
        }
    }
}
