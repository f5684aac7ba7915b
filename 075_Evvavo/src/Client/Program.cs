using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.Models.Data;
using Newtonsoft.Json;
using UnityEngine;

namespace Evvavo.Client
{
    /// <summary>
    /// The client's start: what the platform's launcher and the engine's player do. It reads a
    /// project file, sets the platform's state, spawns the scene's objects through the platform's
    /// spawner and runs the frame loop.
    /// </summary>
    public static class Program
    {
        private const string Usage = "usage: Program PROJECT_FILE [--scene ID] [--mode edit|play] [--seconds N]";

        public static int Main(string[] args)
        {
            if (args.Length == 0 || args[0].StartsWith("-"))
            {
                Console.Error.WriteLine(Usage);
                return 1;
            }

            int sceneId = 0;
            GameMode gameMode = GameMode.Play;
            float seconds = 1;
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--scene":
                        sceneId = int.Parse(args[i + 1]);
                        break;
                    case "--mode":
                        gameMode = args[i + 1] == "edit" ? GameMode.Edit : GameMode.Play;
                        break;
                    case "--seconds":
                        seconds = float.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    default:
                        Console.Error.WriteLine(Usage);
                        return 1;
                }
            }

            List<ObjectController> objects = LoadProject(args[0], sceneId, gameMode);
            PlayerLoopRunner.Run(seconds);
            foreach (ObjectController controller in objects)
            {
                Console.WriteLine($"{controller.Id}\t{controller.Name}\t{ProjectData.ProjectStructure.Objects.First(x => x.Id == controller.IdObject).Type}\t{controller.Wrapper.GetType().Name}");
            }

            return 0;
        }

        /// <summary>
        /// Opens the project file's scene (the first one when sceneId is 0) in the given mode and
        /// spawns its objects, parents before their children.
        /// </summary>
        public static List<ObjectController> LoadProject(string projectFile, int sceneId, GameMode gameMode)
        {
            var project = JsonConvert.DeserializeObject<ProjectStructure>(File.ReadAllText(projectFile));
            ProjectData.ProjectStructure = project;
            ProjectData.ProjectId = project.ProjectId;
            ProjectData.SceneId = sceneId != 0 ? sceneId : project.Scenes.First().Id;
            ProjectData.PlatformMode = PlatformMode.Desktop;
            ProjectData.GameMode = gameMode;
            return SpawnScene(ProjectData.CurrentScene ?? throw new ArgumentException($"No scene {sceneId} in {projectFile}"));
        }

        public static List<ObjectController> SpawnScene(Scene scene)
        {
            var spawned = new List<ObjectController>();
            var pending = new List<SceneObjectDto>(scene.SceneObjects);
            while (pending.Count > 0)
            {
                List<SceneObjectDto> ready = pending.Where(x => x.ParentId == null || spawned.Any(y => y.Id == x.ParentId)).ToList();
                if (ready.Count == 0)
                {
                    throw new InvalidDataException($"Objects {string.Join(", ", pending.Select(x => x.InstanceId))} have no parent in the scene");
                }

                foreach (SceneObjectDto sceneObject in ready)
                {
                    spawned.Add(ObjectSpawnManager.SpawnObject(new SpawnInitParams
                    {
                        IdObject = sceneObject.ObjectId,
                        IdInstance = sceneObject.InstanceId,
                        IdScene = scene.Id,
                        ParentId = sceneObject.ParentId,
                        Name = sceneObject.Name,
                        Transforms = new Dictionary<int, TransformDT> { { sceneObject.ObjectId, sceneObject.Transform } }
                    }));
                    pending.Remove(sceneObject);
                }
            }

            foreach (ObjectController controller in spawned)
            {
                controller.ExecuteSwitchGameModeOnObject(ProjectData.GameMode, ProjectData.GameMode);
            }

            return spawned;
        }
    }
}
