/*
 * Shows a loading canvas after a game mode change and hides it once the current scene's object
 * count has been spawned. When switching to a mode other than Edit, the canvas is shown only if a
 * scene load has occurred since the last time the overlay counted.
 */
using UnityEngine;
using Evvavo.Data.ServerData;

namespace Evvavo.DesktopEditor
{
    public sealed class ModeLoadingOverlay : BaseLoadingOverlay
    {
        private bool _sceneLoaded;
        private int _objectsToSpawn;
        private int _spawnedObjects;
        
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private void Start()
        {
            ProjectData.GameModeChanged += OnGameModeChanged;
            ProjectData.SceneLoaded += OnSceneLoaded;
        }

        private void OnSceneLoaded()
        {
            _sceneLoaded = true;
        }

        private void OnGameModeChanged(GameMode newMode)
        {
            _canvas.enabled = newMode == GameMode.Edit || _sceneLoaded;
            Evvavo.Data.ServerData.Scene currentScene = ProjectData.ProjectStructure.Scenes.GetProjectScene(ProjectData.SceneId);
            _objectsToSpawn = currentScene.SceneObjects.Count;
            _spawnedObjects = 0;

            // Equal counts mean nothing is pending: a scene with zero objects keeps the overlay
            // hidden.
            if (_spawnedObjects == _objectsToSpawn)
            {
                _canvas.enabled = false;
            }

            if (!_canvas.enabled)
            {
                return;
            }

            _sceneLoaded = false;
            ProjectData.ObjectSpawned += OnObjectSpawned;
        }

        private void OnObjectSpawned(ObjectSpawnedEventArgs ea)
        {
            _spawnedObjects++;

            if (_spawnedObjects != _objectsToSpawn)
            {
                return;
            }
            
            _canvas.enabled = false;
            ProjectData.ObjectSpawned -= OnObjectSpawned;
        }
    }
}
