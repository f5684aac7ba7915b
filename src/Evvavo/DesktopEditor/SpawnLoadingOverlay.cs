/*
 * Shows the loading canvas only while spawning is blocked and objects can be spawned. This is
 * re-evaluated on start, enable, disable and every change event from EditorSpawnManager. A core
 * error hides the canvas until the next re-evaluation.
 */
using System;

namespace Evvavo.DesktopEditor
{
    public sealed class SpawnLoadingOverlay : BaseLoadingOverlay
    {
        private void Start()
        {
            UpdateOverlay();
        }

        private void OnEnable()
        {
            EditorSpawnManager.IsSpawnBlockedChanged.AddListener(UpdateOverlay);
            EditorSpawnManager.CanBeSpawnedChanged.AddListener(UpdateOverlay);
            CoreErrorManager.OnError += CoreErrorManagerOnOnError;
            UpdateOverlay();
        }
        
        private void OnDisable()
        {
            EditorSpawnManager.IsSpawnBlockedChanged.RemoveListener(UpdateOverlay);
            EditorSpawnManager.CanBeSpawnedChanged.RemoveListener(UpdateOverlay);
            CoreErrorManager.OnError -= CoreErrorManagerOnOnError;
            UpdateOverlay();
        }

        private void CoreErrorManagerOnOnError(Exception obj)
        {
            if (_canvas.enabled)
            {
                ForceHideCanvas();
            }
        }

        private void UpdateOverlay()
        {
            // If either flag is false, the canvas is hidden.
            _canvas.enabled = EditorSpawnManager.IsSpawnBlocked && EditorSpawnManager.CanBeSpawned;
        }

        private void ForceHideCanvas()
        {
            _canvas.enabled = false;
        }
    }
}
