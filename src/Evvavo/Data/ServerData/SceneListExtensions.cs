/*
 * Finds the first scene with the given id, or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evvavo.Data.ServerData
{
    public static class SceneListExtensions
    {
        public static Scene GetProjectScene(this List<Scene> scenes, int sceneId) => scenes.FirstOrDefault(scene => scene.Id == sceneId);
    }
}
