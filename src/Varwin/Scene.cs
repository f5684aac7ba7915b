using System;

namespace Varwin
{
    /// <summary>Scene switching as the logic calls it; the start switches after the current frame.</summary>
    public static class Scene
    {
        public static event Action<string> LoadRequested;

        public static void Load(string sceneSid) => LoadRequested?.Invoke(sceneSid);
    }
}
