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
            foreach (ObjectController controller in GameStateData.GetObjectsInScene().Where(x => x.Parent == null))
            {
                controller.Delete();
            }

            Client.Program.SpawnScene(ProjectData.CurrentScene);
            ProjectData.ObjectsAreChanged = false;
            ProjectData.OnSceneLoaded();
        }
    }
}
