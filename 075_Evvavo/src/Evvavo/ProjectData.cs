using System;
using Evvavo.Data.ServerData;

namespace Evvavo
{
    /// <summary>
    /// The state of the open project: which scene, and the game and platform mode it runs in.
    /// </summary>
    public static class ProjectData
    {
        private static GameMode _gameMode = GameMode.Edit;
        private static PlatformMode _platformMode = PlatformMode.Desktop;

        public static event Action<GameMode> GameModeChanged;
        public static event Action<PlatformMode> PlatformModeChanged;
        public static event Action<ObjectSpawnedEventArgs> ObjectSpawned;

        public static int ProjectId { get; set; }
        public static int SceneId { get; set; }
        public static ProjectStructure ProjectStructure { get; set; }
        public static Scene CurrentScene => ProjectStructure?.Scenes.GetProjectScene(SceneId);

        /// <summary>
        /// Setting another mode tells every spawned object's mode subscribers, then the listeners.
        /// </summary>
        public static GameMode GameMode
        {
            get => _gameMode;
            set
            {
                GameMode oldMode = _gameMode;
                if (oldMode == value)
                {
                    return;
                }

                _gameMode = value;
                foreach (ObjectController controller in GameStateData.GetObjectsInScene())
                {
                    controller.ExecuteSwitchGameModeOnObject(value, oldMode);
                }

                GameModeChanged?.Invoke(value);
            }
        }

        public static PlatformMode PlatformMode
        {
            get => _platformMode;
            set
            {
                if (_platformMode == value)
                {
                    return;
                }

                _platformMode = value;
                PlatformModeChanged?.Invoke(value);
            }
        }

        public static void OnObjectSpawned(ObjectController controller)
        {
            ObjectSpawned?.Invoke(new ObjectSpawnedEventArgs { ObjectController = controller });
        }
    }
}
