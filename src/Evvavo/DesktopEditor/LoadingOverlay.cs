/*
 * Shows the canvas only while spawning is both blocked and possible, recomputing on every change
 * event from the spawn manager, and hides it at once when the core error manager reports an error.
 */
using UnityEngine;
using UnityEngine.Events;
using Evvavo.Core;

namespace Evvavo.DesktopEditor
{
    public class LoadingOverlay : MonoBehaviour
    {
        [SerializeField] private Canvas _canvas;

        private void Reset()
        {
            _canvas = this.GetComponent<Canvas>();
        }

        private void Start()
        {
            UpdateOverlay();
        }

        private void OnEnable()
        {
            // Listeners are added here and removed in OnDisable, and UpdateOverlay runs
            // immediately so the canvas reflects state changes missed while disabled.
            EditorSpawnManager.IsSpawnBlockedChanged.AddListener(UpdateOverlay);
            EditorSpawnManager.CanBeSpawnedChanged.AddListener(UpdateOverlay);
            UpdateOverlay();
            
            CoreErrorManager.OnError += CoreErrorManagerOnOnError;
        }

        private void OnDisable()
        {
            EditorSpawnManager.IsSpawnBlockedChanged.RemoveListener(UpdateOverlay);
            EditorSpawnManager.CanBeSpawnedChanged.RemoveListener(UpdateOverlay);
            UpdateOverlay();
            
            CoreErrorManager.OnError -= CoreErrorManagerOnOnError;
        }

        private void CoreErrorManagerOnOnError(System.Exception obj)
        {
            if (_canvas.enabled)
            {
                ForceHideCanvas();
            }
        }

        private void UpdateOverlay()
        {
            // Both flags must be true; for example, blocked but not spawnable leaves the canvas
            // hidden.
            _canvas.enabled = EditorSpawnManager.IsSpawnBlocked && EditorSpawnManager.CanBeSpawned;
        }

        private void ForceHideCanvas()
        {
            _canvas.enabled = false;
        }
    }
}
