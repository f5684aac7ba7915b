// Stand-in of Unity's Resources: there are no built-in assets, Load finds what the start or tests registered.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) => s_assets[path] = asset;

        public static T Load<T>(string path) where T : Object => s_assets.TryGetValue(path, out Object o) ? o as T : null;
    }
}
