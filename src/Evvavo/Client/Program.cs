using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.Models.Data;
using Evvavo.Multiplayer;
using Newtonsoft.Json;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using LoadSceneMode = UnityEngine.SceneManagement.LoadSceneMode;
using SceneManager = UnityEngine.SceneManagement.SceneManager;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;

namespace Evvavo.Client
{
    /// <summary>
    /// The client's start: what the platform's launcher and the engine's player do. It reads a
    /// project file, sets the platform's state, spawns the scene's objects through the platform's
    /// spawner, starts the scene's logic plug-in and runs the frame loop in real time, taking
    /// typed lines in place of the VR/desktop controller; scene logic may switch scenes.
    /// </summary>
    public static class Program
    {
        private const string Usage = "usage: Program PROJECT_FILE [--scene ID] [--mode edit|play] [--seconds N] [--pipe NAME] [--api URL] [--host PORT]";
        private const string PlayerType = "Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player";
        private static GameObject _logic;
        private static string _nextScene;

        static Program()
        {
            Varwin.Scene.LoadRequested += sceneSid => _nextScene = sceneSid;
            PlayerLoopRunner.EarlyUpdate += SwitchScene;
            ProjectData.GameModeChanged += OnGameModeChanged;
        }

        public static int Main(string[] args)
        {
            if (args.Length == 0 || args[0].StartsWith("-"))
            {
                Console.Error.WriteLine(Usage);
                return 1;
            }

            float seconds;
            try
            {
                seconds = Start(args);
            }
            catch (Exception e) when (e is ArgumentException or IOException or InvalidDataException or FormatException or JsonException or InvalidOperationException)
            {
                Console.Error.WriteLine(e is JsonException ? $"{args[0]}: {e.Message}" : e.Message);
                return 1;
            }

            RunWithInput(seconds);
            foreach (ObjectController controller in GameStateData.GetObjectsInScene())
            {
                Console.WriteLine($"{controller.Id}\t{controller.Name}\t{ProjectData.ProjectStructure.Objects.First(x => x.Id == controller.IdObject).Type}\t{controller.Wrapper.GetType().Name}");
            }

            return 0;
        }

        /// <summary>
        /// What the launcher and the player do before the first frame: reads the options, opens the
        /// start's scene (a bundled scene, as the platform's are: build index -1) with what it holds,
        /// then loads the project into it. Returns the seconds the frame loop is to run.
        /// </summary>
        public static float Start(string[] args)
        {
            int sceneId = 0;
            GameMode gameMode = GameMode.Play;
            float seconds = 1;
            ushort hostPort = 0;
            for (int i = 1; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException($"{args[i]} needs a value; {Usage}");
                switch (args[i])
                {
                    case "--scene":
                        sceneId = int.TryParse(value, out int id) ? id : throw new ArgumentException($"--scene takes a scene id, not {value}");
                        break;
                    case "--mode":
                        gameMode = value == "edit" ? GameMode.Edit : value == "play" ? GameMode.Play : throw new ArgumentException($"--mode takes edit or play, not {value}");
                        break;
                    case "--pipe":
                        CommandPipe.PipeName = value;
                        break;
                    case "--api":
                        Settings.Instance.ApiHost = Settings.Instance.WebHost = value;
                        break;
                    case "--seconds":
                        seconds = float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float time) && time >= 0
                            ? time : throw new ArgumentException($"--seconds takes a number of seconds, not {value}");
                        break;
                    case "--host":
                        hostPort = ushort.TryParse(value, out ushort port) && port > 0 ? port : throw new ArgumentException($"--host takes a port, not {value}");
                        break;
                    default:
                        throw new ArgumentException($"unknown option {args[i]}; {Usage}");
                }
            }

            SceneManager.LoadScene(Path.GetFileNameWithoutExtension(args[0]), LoadSceneMode.Single, -1);
            SceneBuilder.BuildCommon();
            PlayerScreens.Build();
            if (gameMode == GameMode.Edit)
            {
                EditorScreens.Build();
            }

            if (hostPort != 0)
            {
                Host(hostPort);
            }

            LoadProject(args[0], sceneId, hostPort != 0 ? GameMode.SingleProject : gameMode);
            if (hostPort != 0)
            {
                UnityEngine.Object.FindObjectOfType<EvvavoNetworkLobbyUI>(true).transform.root.gameObject.SetActive(true);
            }

            return seconds;
        }

        /// <summary>
        /// Stands in for the multiplayer host (its lobby, shown once the project is loaded, holds the project until Start): the session's manager (the one the screens made, else
        /// a new one) starts as the host at the port in this process, so that the spawner spawns
        /// the objects' network halves and the host's lobby lists its players.
        /// </summary>
        private static void Host(ushort port)
        {
            var manager = NetworkManager.Singleton as EvvavoNetworkManager ?? new GameObject("NetworkManager").AddComponent<EvvavoNetworkManager>();
            var transport = manager.NetworkConfig.NetworkTransport as UnityTransport ?? manager.gameObject.AddComponent<UnityTransport>();
            transport.ConnectionData.Port = port;
            manager.NetworkConfig.NetworkTransport = transport;
            manager.StartHost();
        }

        /// <summary>
        /// Opens the project file's scene (the first one when sceneId is 0) in the given mode and
        /// spawns its objects, parents before their children.
        /// </summary>
        public static List<ObjectController> LoadProject(string projectFile, int sceneId, GameMode gameMode)
        {
            var project = JsonConvert.DeserializeObject<ProjectStructure>(File.ReadAllText(projectFile));
            ProjectData.OnSceneCleared();
            ProjectData.ProjectStructure = project;
            ProjectData.ProjectFile = projectFile;
            ProjectData.ExecutionMode = gameMode == GameMode.Edit ? ExecutionMode.Edit : ExecutionMode.Play;
            ProjectData.ProjectId = project.ProjectId;
            ProjectData.SceneId = sceneId != 0 ? sceneId : project.Scenes.First().Id;
            ProjectData.PlatformMode = PlatformMode.Desktop;
            ProjectData.GameMode = gameMode;
            ProjectConfiguration configuration = project.ProjectConfigurations.FirstOrDefault();
            ProjectData.ProjectConfigurationId = configuration?.Id ?? 0;
            Scene scene = ProjectData.CurrentScene ?? throw new ArgumentException($"No scene {sceneId} in {projectFile}");
            string folder = Path.GetDirectoryName(Path.GetFullPath(projectFile));
            var loadingScreenInfo = new LoadingScreenInfo { IsStatusVisible = configuration?.LoadingScreenStatusVisible ?? true };
            if (!string.IsNullOrEmpty(configuration?.LoadingScreenLogo))
            {
                loadingScreenInfo.CustomLogo = new Texture2D(1, 1);
                loadingScreenInfo.CustomLogo.LoadImage(File.ReadAllBytes(Path.Combine(folder, configuration.LoadingScreenLogo)));
            }

            ProjectLoadSystem.StartLoading(loadingScreenInfo);
            List<ObjectController> objects = OpenScene(scene);
            ProjectSaveSystem.CheckTypeNames(objects.Select(x => x.Wrapper.GetType()));
            ProjectLoadSystem.CompleteLoading();
            ProjectData.OnSceneLoaded();
            return objects;
        }

        /// <summary>
        /// Spawns the scene's objects and, in play mode, starts its logic (see StartLogic).
        /// </summary>
        public static List<ObjectController> OpenScene(Scene scene)
        {
            List<ObjectController> objects = SpawnScene(scene);
            if (ProjectData.IsPlayMode)
            {
                StartLogic(scene, objects);
            }

            return objects;
        }

        /// <summary>
        /// Spawns the player as object 2 when the scene has none, and starts the scene's logic
        /// (LogicOfScene&lt;id&gt; of the plug-in the project file names) and its Python logic (the
        /// file beside the project file).
        /// </summary>
        private static void StartLogic(Scene scene, List<ObjectController> objects)
        {
            if (!objects.Any(x => x.Wrapper is PlayerWrapper))
            {
                List<PrefabObject> library = ProjectData.ProjectStructure.Objects;
                PrefabObject player = library.FirstOrDefault(x => x.Type == PlayerType);
                if (player == null)
                {
                    library.Add(player = new PrefabObject { Id = library.Select(x => x.Id).DefaultIfEmpty().Max() + 1, Name = new I18n { en = "Player" }, Type = PlayerType });
                }

                int id = GameStateData.GetObjectControllerInSceneById(2) == null ? 2 : 0;
                objects.Add(ObjectSpawnManager.SpawnObject(new SpawnInitParams { IdObject = player.Id, IdInstance = id, IdScene = scene.Id, Name = "Player" }));
            }

            if (scene.LogicAssembly != null)
            {
                Assembly plugin = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, scene.LogicAssembly + ".dll"));
                _logic = new GameObject("Logic of scene " + scene.Id);
                ((Varwin.SceneLogic) _logic.AddComponent(plugin.GetType("Varwin.LogicOfScene" + scene.Id, true))).Run();
            }

            if (!string.IsNullOrEmpty(scene.PythonLogic))
            {
                string code = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ProjectData.ProjectFile)), scene.PythonLogic));
                var python = new GameObject(nameof(PythonSceneLogic)).AddComponent<PythonSceneLogic>();
                python.ModuleName = Path.GetFileNameWithoutExtension(scene.PythonLogic);
                python.Code = code;
            }
        }

        /// <summary>
        /// A loaded scene's logic starts when play mode begins (the editor's Play, the host's
        /// Start) and ends when it is left; the editor's reload then drops the player.
        /// </summary>
        private static void OnGameModeChanged(GameMode gameMode)
        {
            if (ProjectData.ObjectsAreLoaded)
            {
                StopLogic();
                if (ProjectData.IsPlayMode)
                {
                    StartLogic(ProjectData.CurrentScene, GameStateData.GetObjectsInScene());
                }
            }
        }

        private static void StopLogic()
        {
            if (_logic)
            {
                UnityEngine.Object.DestroyImmediate(_logic);
            }

            if (PythonSceneLogic.Instance)
            {
                UnityEngine.Object.DestroyImmediate(PythonSceneLogic.Instance.gameObject);
            }
        }

        /// <summary>Runs the frame loop for the given seconds in real time, carrying out the typed
        /// lines (see <see cref="TypedLines"/>) as they come.</summary>
        private static void RunWithInput(float seconds)
        {
            var input = new ConcurrentQueue<string>();
            new Thread(() =>
            {
                for (string line; (line = Console.In.ReadLine()) != null;)
                {
                    input.Enqueue(line);
                }
            }) { IsBackground = true }.Start();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            PlayerLoopRunner.Run(seconds, () =>
            {
                Thread.Sleep(Math.Max(0, (int) (Time.unscaledTime * 1000 - clock.ElapsedMilliseconds)));
                while (input.TryDequeue(out string line))
                {
                    if (!TypedLines.Execute(line, Console.Out))
                    {
                        return true;
                    }
                }

                return false;
            });
        }

        /// <summary>At the start of the frame after Scene.Load: clears the scene, opens the other.</summary>
        private static void SwitchScene()
        {
            Scene next = _nextScene == null ? null : ProjectData.ProjectStructure.Scenes.FirstOrDefault(x => x.Sid == _nextScene);
            if (_nextScene != null && next == null)
            {
                Debug.LogError($"No scene {_nextScene} in the project");
            }

            _nextScene = null;
            if (next == null)
            {
                return;
            }

            foreach (ObjectController controller in GameStateData.GetObjectsInScene().Where(x => x.Parent == null))
            {
                UnityEngine.Object.DestroyImmediate(controller.gameObject);
            }

            StopLogic();
            GameStateData.ClearObjects();
            ProjectData.OnSceneCleared();
            ProjectData.SceneId = next.Id;
            OpenScene(next);
            ProjectData.OnSceneLoaded();
        }

        public static List<ObjectController> SpawnScene(Scene scene)
        {
            var spawned = new List<ObjectController>();
            var pending = new List<SceneObjectDto>(scene.SceneObjects);
            foreach (object bundle in ProjectData.ProjectStructure.SceneTemplates.Where(x => x.Id == scene.SceneTemplateId)
                         .Concat<object>(ProjectData.ProjectStructure.Objects.Where(x => pending.Any(y => y.ObjectId == x.Id))))
            {
                ProjectLoadSystem.OnBundleLoaded(bundle);
            }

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
                        VariableName = sceneObject.VariableName,
                        Index = sceneObject.Index,
                        IsActive = sceneObject.IsActive,
                        LockChildren = sceneObject.LockChildren,
                        SelectableInEditor = sceneObject.SelectableInEditor,
                        EnableInLogicEditor = sceneObject.EnableInLogicEditor,
                        InspectorValues = sceneObject.InspectorValues,
                        Resources = sceneObject.Resources,
                        Transforms = new Dictionary<int, TransformDT> { { sceneObject.ObjectId, sceneObject.Transform } }
                    }));
                    pending.Remove(sceneObject);
                    ProjectLoadSystem.OnProgressChanged((float) spawned.Count / scene.SceneObjects.Count, $"{spawned.Count}/{scene.SceneObjects.Count} {sceneObject.Name}");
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
