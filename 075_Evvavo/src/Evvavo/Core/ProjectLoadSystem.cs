using System;
using System.Threading.Tasks;
using Evvavo.Data;
using Evvavo.Data.ServerData;

namespace Evvavo.Core
{
    /// <summary>
    /// Loads library objects and resources into the open project. The object types are built into
    /// the client, so an object is loaded once the project lists it.
    /// </summary>
    public static class ProjectLoadSystem
    {
        public static event Action<LoadingScreenInfo> LoadingStarted;
        public static event Action<float, string> ProgressChanged;
        public static event Action<float, string> LoadingCompleted;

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
