/*
 * Drives the desktop editor camera: it registers its camera with shared helpers, places the camera
 * at the scene's spawn pose, and lets input code run the focus, eye (move plus rotate), hand and
 * magnifier tools against it. Every tool entry point first goes through UpdateUsingTool, which
 * tracks the active tool in _lastTool and resets tool state when the tool changes or after Idle is
 * called. _isFocusedOnObject is set by focusing and cleared by the hand tool, and it decides
 * whether the eye tool orbits the selection. Platform and game mode events switch the camera
 * object on only in Edit platform mode during Development game mode.
 */
using UnityEngine;
using Evvavo.DesktopEditor.Tools;
using Evvavo.Models.Data;

namespace Evvavo.DesktopEditor
{
    public class EditorCameraController : MonoBehaviour
    {
        public static EditorCameraController Instance;

        [SerializeField] private FocusOnObjectTool _focusOnObjectTool;

        [SerializeField] private MagnifierTool _magnifierTool;

        [SerializeField] private HandTool _handTool;

        [SerializeField] private RotateTool _rotateTool;

        [SerializeField] private MoveTool _moveTool;

        public Camera Camera;

        [SerializeField] private EditorController _editorController;

        private CameraTool _lastTool;
        /// <summary>
        /// Starts true so the first tool call always resets state, whichever tool it is.
        /// </summary>
        private bool _isIdle = true;
        private bool _isFocusedOnObject;
        private Coroutine _smoothMoveCoroutine;

        private void Awake()
        {
            if (!Instance)
            {
                Instance = this;
            }

            // Awake publishes the camera field as set in the inspector; OnEnable only fills it
            // afterwards if it was empty.
            CameraManager.DesktopEditorCamera = Camera;
            ObjectPlacingHelper.MainCam = Camera;
            
            // GameModeChanged is not subscribed here; OnPlatformModeChanged adds it only in Edit
            // mode, while OnDestroy removes all three handlers.
            ProjectData.PlatformModeChanged += OnPlatformModeChanged;
            PlayerAnchorManager.SpawnPointInitialized += MoveToSpawnPoint;
        }

        private void OnDestroy()
        {
            ProjectData.PlatformModeChanged -= OnPlatformModeChanged;
            ProjectData.GameModeChanged -= OnGameModeChanged;
            PlayerAnchorManager.SpawnPointInitialized -= MoveToSpawnPoint;
        }

        private void OnEnable()
        {
            if (!Camera)
            {
                Camera = GetComponent<Camera>();
            }
        }

        private void Start()
        {
            if (GetComponent<Rigidbody>())
            {
                GetComponent<Rigidbody>().freezeRotation = true;
            }
        }

        private void MoveToSpawnPoint()
        {
            // The stored scene pose is used when present; otherwise the camera is placed 1.6 units
            // above the anchor spawn point and copies its rotation.
            if (ProjectData.CurrentScene?.Data?.CameraSpawnPosition != null)
            {
                transform.position = ProjectData.CurrentScene.Data.CameraSpawnPosition;
            }
            else
            {
                transform.position = PlayerAnchorManager.SpawnPoint.position + new Vector3(0, 1.6f, 0);
            }

            if (ProjectData.CurrentScene?.Data?.CameraSpawnRotation != null)
            {
                transform.rotation = ProjectData.CurrentScene.Data.CameraSpawnRotation;
            }
            else
            {
                transform.rotation = PlayerAnchorManager.SpawnPoint.rotation;
            }
        }
        /// <summary>
        /// After this, the next tool call resets state even if it is the same tool as before.
        /// </summary>
        public void Idle()
        {
            _isIdle = true;
        }
        
        public void FocusOnObjects()
        {
            UpdateUsingTool(_focusOnObjectTool, new CameraTool[] {});
            if (_editorController.SelectedObjectsTransform.Count > 0)
            {
                // Stops any running smooth move so two coroutines do not drive the camera at once;
                // the field is passed by ref so the tool can store the new coroutine.
                StopFocusing();
                _focusOnObjectTool.SmoothMoveToTarget(_editorController.SelectedObjectsTransform, Camera, this, ref _smoothMoveCoroutine);
                _isFocusedOnObject = true;
                _editorController.InputManager.IsStartOverUI = false;
            }
        }

        private void StopFocusing()
        {
            if (_smoothMoveCoroutine != null)
            {
                StopCoroutine(_smoothMoveCoroutine);
            }
        }

        public void EyeTool(float xAxis, float yAxis, bool canOrbit)
        {
            // The rotate tool is reset along with the move tool because the eye tool runs both in
            // the same call.
            UpdateUsingTool(_moveTool, new CameraTool[] { _rotateTool });
            StopFocusing();
            _moveTool.Execute(Camera);
            
            // Orbiting only happens after a focus that the hand tool has not cancelled and when
            // the caller allows it; otherwise the rotate tool gets null targets.
            var orbitObjectsTransforms = _isFocusedOnObject && canOrbit ? _editorController.SelectedObjectsTransform : null;
            _rotateTool.Execute(xAxis, yAxis, Camera, orbitObjectsTransforms);
        }

        public void InerialMovement()
        {
            _moveTool.InerialMovement(Camera);
        }
        
        public void HandTool(float xAxis, float yAxis)
        {
            UpdateUsingTool(_handTool, new CameraTool[] { });
            _handTool.Execute(xAxis, yAxis, Camera);
            _isFocusedOnObject = false;
        }

        public void MagnifierTool(float xAxis, float yAxis)
        {
            UpdateUsingTool(_magnifierTool, new CameraTool[] { });
            _magnifierTool.Execute(xAxis, yAxis, Camera);
        }

        private void OnPlatformModeChanged(PlatformMode platformMode)
        {
            if (_lastTool)
            {
                _lastTool.ResetValues();
            }

            switch (platformMode)
            {
                case PlatformMode.Edit:
                    // Applies the current game mode right away, so the camera's active state is
                    // correct without waiting for the next game mode event.
                    ProjectData.GameModeChanged += OnGameModeChanged;
                    OnGameModeChanged(ProjectData.GameMode);
                    break;
                case PlatformMode.Run:
                    ProjectData.GameModeChanged -= OnGameModeChanged;
                    gameObject.SetActive(false);
                    break;
                case PlatformMode.VR:
                    ProjectData.GameModeChanged -= OnGameModeChanged;
                    gameObject.SetActive(false);
                    break;
                case PlatformMode.Simulation:
                    ProjectData.GameModeChanged -= OnGameModeChanged;
                    gameObject.SetActive(false);
                    break;
            }
        }

        private void OnGameModeChanged(GameMode gameMode)
        {
            if (_lastTool)
            {
                _lastTool.ResetValues();
            }
            // The camera object is active only in Development game mode.
            gameObject.SetActive(gameMode == GameMode.Development);
        }

        private void UpdateUsingTool(CameraTool lastTool, params CameraTool[] affectedTools)
        {
            // Repeated calls with the same tool while not idle return early, so per-frame input
            // does not reset state; e.g. HandTool each frame resets only on the first call until
            // Idle is called.
            if (_lastTool == lastTool && !_isIdle) return;

            if (_lastTool)
            {
                _lastTool.ResetValues();
            }

            _lastTool = lastTool;
            _isIdle = false;

            if (lastTool)
            {
                // The incoming tool is reset as well, so it starts with fresh values.
                lastTool.ResetValues();
            }

            foreach (var tool in affectedTools)
            {
                tool.ResetValues();
            }
        }
    }
}
