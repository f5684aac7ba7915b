using System.Linq;

namespace Evvavo
{
    public static class ProjectManager
    {
        /// <summary>
        /// Spawns the current scene again as the project data holds it, dropping what was not
        /// saved.
        /// </summary>
        public static void ReloadScene()
        {
            DeleteSceneObjects();
            Client.Program.SpawnScene(ProjectData.CurrentScene);
            ProjectData.ObjectsAreChanged = false;
            ProjectData.OnSceneLoaded();
        }

        /// <summary>
        /// Opens the project again from its file, with the objects' versions it now names.
        /// </summary>
        public static void RestartProject()
        {
            DeleteSceneObjects();
            Client.Program.LoadProject(ProjectData.ProjectFile, ProjectData.SceneId, ProjectData.GameMode);
            ProjectData.ObjectsAreChanged = false;
        }

        private static void DeleteSceneObjects()
        {
            foreach (ObjectController controller in GameStateData.GetObjectsInScene().Where(x => x.Parent == null))
            {
                controller.Delete();
            }
        }
    }
}
