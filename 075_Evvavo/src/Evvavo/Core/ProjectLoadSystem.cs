using System;
using System.Collections.Generic;
using Evvavo.Data;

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
    }
}
