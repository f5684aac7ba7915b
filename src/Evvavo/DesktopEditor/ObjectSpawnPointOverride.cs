/*
 * A marker that holds a new object as a child and turns to face the camera in 90-degree steps.
 * Once CanBeSpawned is set, which ObjectPlacing does on mouse release, it hands the object to a
 * spawn command. In that frame it detaches the object and unblocks spawning. It then issues a
 * SpawnCommand whose callback reselects the previously selected objects, selects the new object
 * and destroys itself. Without a controller from SetSpawnedObjectInfo, Update only rotates the
 * marker.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evvavo.Data;
using Evvavo.DesktopEditor.Commands;
using Evvavo.Domain;

namespace Evvavo.DesktopEditor
{
    public class ObjectSpawnPointOverride : MonoBehaviour
    {
        [SerializeField]
        private Renderer _viewRoot;

        private GameObject _spawnPoint;
        private GameObject _spawnedObject;
        private ObjectController _objectController;

        public bool CanBeSpawned { get; set; }

        public ObjectController ObjectController => _objectController;

        /// <summary>
        /// An Id of zero means no object is chosen to spawn.
        /// </summary>
        public static bool IsObjectReady => ProjectData.SelectedObjectIdToSpawn != 0;

        private void Update()
        {
            LookAtCameraSpawnedObject(gameObject);

            if (!CanBeSpawned) return;
            if (_objectController is null) return;

            // The object is detached before Destroy(gameObject), because destroying the marker
            // would also destroy its children.
            _spawnedObject.transform.parent = null;

            EditorSpawnManager.IsSpawnBlocked = false;

            var spawnInitParams = new SpawnInitParams
            {
                IdObject = _objectController.IdObject,
                IdInstance = _objectController.Id,
                IdScene = ProjectData.SceneId,
                SpawnGuid = null,
                Transforms = null,
                LocalTransform = _objectController.ToLocalTransformDT(),
                InternalSpawn = false
            };

            // Ids are captured before the selection below changes; the callback looks them up by
            // Id when it runs. With no selection this is null, and null is passed on.
            IEnumerable<int> oldSelectedObjects = EditorController.Instance.SelectedObjects?.Select(a => a.Id);

            SpawnCommand.GetExecutedCommand(spawnInitParams, () =>
            {
                IEnumerable<ObjectController> objectControllersSelection =
                    oldSelectedObjects?.Select(GameStateData.GetObjectControllerInSceneById);

                EditorController.Instance.SelectObjects(objectControllersSelection?.ToList(), false, false);
            });

            EditorController.Instance.SelectObjects(new List<ObjectController> { _objectController });

            Destroy(gameObject);
        }

        public void SetSpawnedObjectInfo(ObjectController controller)
        {
            _objectController = controller;
            _spawnedObject = _objectController.gameObject;

            // Zero local position and identity rotation make the object follow the marker's pose
            // exactly.
            _spawnedObject.transform.parent = gameObject.transform;
            _spawnedObject.transform.localPosition = Vector3.zero;
            _spawnedObject.transform.localRotation = Quaternion.identity;
        }

        private void LookAtCameraSpawnedObject(GameObject spawnedObject)
        {
            Camera mainCam = CameraManager.CurrentCamera;
            if (!mainCam)
            {
                return;
            }

            Transform goT = spawnedObject.transform;
            // The direction to the camera is flattened onto the horizontal plane, so only yaw is
            // used.
            Quaternion lookQuaternion =
                Quaternion.LookRotation(Vector3.ProjectOnPlane((mainCam.transform.position - goT.position).normalized, Vector3.up), Vector3.up);
            // Yaw is snapped to the nearest multiple of 90: 130 degrees gives 1.44 steps and
            // rounds to 90, while 140 gives 1.56 and rounds to 180.
            var snapAngleRounded = (int)(Mathf.Round(lookQuaternion.eulerAngles.y / 90.0f) * 90.0f);
            goT.rotation = Quaternion.Euler(0.0f, snapAngleRounded, 0.0f);
        }

        public void HideView()
        {
            // Only the renderer is disabled; the GameObject and its other components stay active.
            _viewRoot.enabled = false;
        }

        /// <summary>
        /// The marker itself is the object that ObjectPlacing moves.
        /// </summary>
        public GameObject GetColliderGameObject() => gameObject;
    }
}
