/*
 * Drags an object under the mouse while the left button is held and ends placement on release.
 * Assigning ObjectToSpawn saves the object's layer, moves it to the placing layer and caches its
 * ObjectSpawnPointOverride. On release the layer is restored and the spawn point may spawn. The
 * object is then cleared, and the controller's previous tool is restored if it can be.
 */
using UnityEngine;
using Evvavo.Domain;

namespace Evvavo.DesktopEditor
{
    public class ObjectPlacing : MonoBehaviour
    {
        public EditorController Controller;

        private GameObject _currentObject;

        private ObjectSpawnPointOverride _spawnPoint;

        /// <summary>
        /// The original layer is kept so ResetObject can undo the temporary PlacingObject layer.
        /// </summary>
        private int _objectLayer;

        public GameObject ObjectToSpawn
        {
            get => _currentObject;
            set
            {
                // Clearing leaves _spawnPoint and _objectLayer as they were, so SpawnPoint still
                // returns the last placed object's spawn point.
                if (value == null)
                {
                    _currentObject = null;
                    return;
                }

                _currentObject = value;
                _objectLayer = _currentObject.layer;
                _currentObject.layer = (int)Layer.PlacingObject;
                _spawnPoint = _currentObject.GetComponent<ObjectSpawnPointOverride>();
            }
        }

        public ObjectSpawnPointOverride SpawnPoint => _spawnPoint;

        private void Update()
        {
            if (!_currentObject) return;

            if (Input.GetMouseButton((int)MouseButton.LeftMouse))
            {
                // The spawn point's own GameObject follows the mouse, at the position computed by
                // ObjectPlacingHelper's raycast.
                _spawnPoint.GetColliderGameObject().transform.position =
                    ObjectPlacingHelper.GetCoordsForGameObject(_spawnPoint.GetColliderGameObject());
            }

            // ResetObject reads _currentObject, so it must run before ObjectToSpawn is cleared.
            if (!Input.GetMouseButtonUp((int)MouseButton.LeftMouse)) return;
            ResetObject();
            _spawnPoint.CanBeSpawned = true;
            ObjectToSpawn = null;

            if (Controller.CanBeRestored())
            {
                Controller.RestoreCurrentTool();
            }
        }

        private void ResetObject()
        {
            _currentObject.gameObject.layer = _objectLayer;
        }
    }
}
