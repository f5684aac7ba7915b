using System;
using System.Collections.Generic;
using Evvavo.Data;
using Evvavo.Data.ServerData;

namespace Evvavo.Core
{
    /// <summary>
    /// Loads a project's content. The types' art is missing, so a library object's prefab is
    /// built by the spawner and loading only hands over its (empty) asset container.
    /// </summary>
    public static class ProjectLoadSystem
    {
        public static event Action<LoadingScreenInfo> LoadingStarted;
        public static event Action<float, string> ProgressChanged;
        public static event Action<float, string> LoadingCompleted;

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
