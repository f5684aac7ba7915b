using System;
using System.Collections.Generic;
using Evvavo.Data;
using Evvavo.Data.ServerData;

namespace Evvavo.Core
{
    /// <summary>
    /// Loads a project's content and tells the loading screens how the start's load goes. The
    /// types' art is missing, so a library object's prefab is built by the spawner and loading
    /// only hands over its (empty) asset container.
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

        public static IEnumerator<AssetContainer> LoadPrefabObject(PrefabObject prefabObject)
        {
            yield return GameStateData.GetObjectInfo(prefabObject.Id)?.AssetContainer ?? new AssetContainer();
        }

        /// <summary>
        /// Adds the resource to the project's resources.
        /// </summary>
        public static IEnumerator<ResourceObject> LoadResource(ResourceDto resourceDto)
        {
            var resource = new ResourceObject { Data = resourceDto };
            GameStateData.AddResource(resource);
            yield return resource;
        }
    }
}
