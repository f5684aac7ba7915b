using System;
using System.Threading.Tasks;
using Evvavo.Data;
using Evvavo.Data.ServerData;

namespace Evvavo.Core
{
    /// <summary>
    /// Loads library objects and resources into the open project. The object types are built into
    /// the client, so an object is loaded once the project lists it. It tells the loading screens
    /// how the start's load of a project goes.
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

        public static Task<PrefabObject> LoadPrefabObject(PrefabObject prefabObject)
        {
            if (!ProjectData.ProjectStructure.Objects.Exists(x => x.Id == prefabObject.Id))
            {
                ProjectData.ProjectStructure.Objects.Add(prefabObject);
            }

            return Task.FromResult(prefabObject);
        }

        public static Task<ResourceObject> LoadResource(ResourceDto resourceDto)
        {
            var resource = new ResourceObject { Data = resourceDto };
            GameStateData.AddResource(resource);
            return Task.FromResult(resource);
        }
    }
}
