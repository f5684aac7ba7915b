/*
 * Shows or hides a widget holding save and mode-switch buttons, and sets which of those buttons
 * can be pressed. The choice depends on the launcher and editor flags and on the current platform
 * and game modes. While the component is enabled, it listens for game mode changes, platform mode
 * changes and scene loads and unloads, and each event redraws the widget. Scene events redraw only
 * after a delay. A redraw also runs on enable and again at Start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    public class VrCanvasView : MonoBehaviour
    {
        [SerializeField] 
        private GameObject Root;
        
        [SerializeField] 
        private Button SaveButton; 
        
        [SerializeField] 
        private Button VrModeButton; 
        
        [SerializeField] 
        private Button DesktopEditorModeButton;
        
        [SerializeField] 
        private Button DesktopPlayerModeButton;

        /// <summary>
        /// Seconds to wait after a scene loads or unloads before re-evaluating visibility.
        /// </summary>
        private const float ShowDelay = 1;

        private void OnEnable()
        {
            // Each subscription here is removed in OnDisable, so a disabled view gets no events
            // and keeps no stale handlers.
            ProjectData.GameModeChanged += GameModeChanged;
            ProjectData.PlatformModeChanged += PlatformModeChanged;
            SceneManager.sceneLoaded += OnSceneLoaded;
            SceneManager.sceneUnloaded += OnSceneUnloaded;
            
            RedrawWidget();
        }

        private void OnDisable()
        {
            ProjectData.GameModeChanged -= GameModeChanged;
            ProjectData.PlatformModeChanged -= PlatformModeChanged;
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneUnloaded -= OnSceneUnloaded;
        }

        private void OnSceneLoaded(Scene s, LoadSceneMode m)
        {
            // Every scene event starts its own delayed coroutine, so several quick loads queue
            // several redraws.
            StartCoroutine(CheckWithDelay());
        }

        private void OnSceneUnloaded(Scene s)
        {
            StartCoroutine(CheckWithDelay());
        }

        private void Start()
        {
            // Start runs after the first OnEnable, so the first activation redraws twice and picks
            // up any mode values set in between.
            RedrawWidget();
        }

        void GameModeChanged(GameMode gameMode)
        {
            RedrawWidget();
        }

        void PlatformModeChanged(PlatformMode platformMode)
        {
            RedrawWidget();
        }

        IEnumerator CheckWithDelay()
        {
            yield return new WaitForSeconds(ShowDelay);
            RedrawWidget();
        }

        void RedrawWidget()
        {
            // Hidden in the launcher and in XR creation mode regardless of game mode.
            if (EditorController.IsLauncher || ProjectData.PlatformMode == PlatformMode.XrCreation)
            {
                Root.SetActive(false);
            }
            else
            {
                // For example, Desktop platform with game mode Editor outside the editor shows the
                // widget, while Running hides it.
                Root.SetActive(!EditorController.IsEditor && ProjectData.PlatformMode != PlatformMode.XrPlayer && ProjectData.GameMode != GameMode.Running);

                PlatformMode curPlatformMode = ProjectData.PlatformMode;
                GameMode curGameMode = ProjectData.GameMode;

                // Saving is allowed only while the game mode is Editor, not while it is running.
                SaveButton.interactable = curGameMode == GameMode.Editor;
                
                VrModeButton.interactable = curPlatformMode == PlatformMode.Desktop;

                // The editor mode button is usable on desktop or while the game runs; the player
                // button on desktop or in editor mode.
                DesktopEditorModeButton.interactable = (curPlatformMode == PlatformMode.Desktop || curGameMode == GameMode.Running);

                DesktopPlayerModeButton.interactable = (curPlatformMode == PlatformMode.Desktop || curGameMode == GameMode.Editor);
            }
        }
    }
}
