using System.Collections.Generic;
using Evvavo.Data;

namespace Evvavo.Data.ServerData
{
    /// <summary>
    /// A project as its project file holds it: its library objects and its scenes.
    /// </summary>
    public class ProjectStructure
    {
        public int ProjectId;
        public string ProjectName;
        public List<PrefabObject> Objects = new List<PrefabObject>();
        public List<Scene> Scenes = new List<Scene>();
        public List<SceneTemplatePrefab> SceneTemplates = new List<SceneTemplatePrefab>();
        public List<ProjectConfiguration> ProjectConfigurations = new List<ProjectConfiguration>();
        public bool MobileReady;
    }
}
