using System;

namespace Evvavo.Core
{
    /// <summary>
    /// Tells the loading screens how the load of a project goes, as the start loads it.
    /// </summary>
    public static class ProjectLoadSystem
    {
        public static event Action<LoadingScreenInfo> LoadingStarted;

        /// <summary>
        /// Progress from 0 to 1, with a line telling what is being loaded.
        /// </summary>
        public static event Action<float, string> ProgressChanged;
        public static event Action<float, string> LoadingCompleted;

        /// <summary>
        /// Raised with each library object (PrefabObject) or scene template loaded; listeners check
        /// whether it is ready for Linux.
        /// </summary>
        public static event Action<object> WindowsOnLinuxBundleLoaded;

        public static LoadingScreenInfo LoadingScreenInfo { get; private set; }

        public static void StartLoading(LoadingScreenInfo info)
        {
            LoadingScreenInfo = info;
            LoadingStarted?.Invoke(info);
        }

        public static void OnBundleLoaded(object prefab) => WindowsOnLinuxBundleLoaded?.Invoke(prefab);

        public static void OnProgressChanged(float progress, string feedback) => ProgressChanged?.Invoke(progress, feedback);

        public static void CompleteLoading() => LoadingCompleted?.Invoke(1f, string.Empty);
    }
}
