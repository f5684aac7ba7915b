using System.IO;
using Evvavo;
using Evvavo.Client;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.DesktopEditor;
using UnityEngine;
using Varwin;
using Scene = Evvavo.Data.ServerData.Scene;

namespace PlatformTests
{
    /// <summary>
    /// Opens a scene with the start's own code: a fresh engine and platform state, then the
    /// objects spawned through the platform's spawner.
    /// </summary>
    public static class Scenes
    {
        public static string ExampleProject => Path.Combine(RepoRoot, "stubs", "server", "data", "example-project.json");

        public static string RepoRoot
        {
            get
            {
                string dir = Directory.GetCurrentDirectory();
                while (!File.Exists(Path.Combine(dir, "Program.sln")))
                {
                    dir = Path.GetDirectoryName(dir);
                }

                return dir;
            }
        }

        public static void Reset(GameMode gameMode = GameMode.Play)
        {
            PlayerLoopRunner.Reset();
            GameStateData.ClearObjects();
            CursorChanger.CurrentCursor = null;
            ProjectData.GameMode = gameMode;
            ProjectData.ProjectStructure = new ProjectStructure();
        }

        /// <summary>
        /// Spawns one object of the given type (namespace and class name) at the scene's root.
        /// </summary>
        public static T Spawn<T>(string type, int id = 1) where T : Wrapper
        {
            ProjectData.ProjectStructure.Objects.Add(new PrefabObject { Id = id, Name = new I18n { en = type }, Type = type });
            var scene = new Scene { Id = 1 };
            scene.SceneObjects.Add(new SceneObjectDto { InstanceId = id, Name = "Object" + id, ObjectId = id });
            return (T) Evvavo.Client.Program.SpawnScene(scene)[0].Wrapper;
        }
    }
}
