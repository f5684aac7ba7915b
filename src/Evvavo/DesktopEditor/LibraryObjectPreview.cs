/*
 * A library entry in the editor that spawns its prefab when dragged into the scene. Init stores
 * the prefab and controller, keeps one preview per root id across all instances through a static
 * map, and dims paid entries under a demo license. A pointer press asks the controller whether
 * spawning is allowed and caches the answer. Each drag event then spawns, unless the UI, the spawn
 * manager or that cached answer blocks it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evvavo.Data;

namespace Evvavo.DesktopEditor
{
    public class LibraryObjectPreview : MonoBehaviour, IBeginDragHandler, IDragHandler, IPointerDownHandler
    {
        public RawImage Icon;
        public TMPro.TextMeshProUGUI Text;

        /// <summary>
        /// Shared by all previews. Maps a prefab's RootGuid to the Guid of the first preview
        /// registered for it, until ResetCache empties it.
        /// </summary>
        private static readonly Dictionary<string, string> SessionIds = new Dictionary<string, string>();

        private EditorController _editorController;
        public Image LockedImage;
        public CanvasGroup IconCanvasGroup;

        private string _jsonConfig;
        private PrefabObject _prefabObject;

        private bool _canCrashEditor;
        private bool _spawnIsBlocked;

        public void Init(PrefabObject objectConfig, EditorController controller)
        {
            _jsonConfig = JsonSerializer.ToJson(objectConfig);
            _editorController = controller;
            
            _prefabObject = objectConfig;
            // A config with an already registered RootGuid but a different Guid removes its own
            // preview. For example, if root R is registered with Guid A, a config R/B is
            // destroyed, while R/A passes again and re-registers. Destroy takes effect at frame
            // end, so the rest of Init still runs.
            if (SessionIds.ContainsKey(objectConfig.RootGuid) && SessionIds[objectConfig.RootGuid] != objectConfig.Guid)
            {
                Destroy(gameObject);
            }
            else
            {
                SessionIds[objectConfig.RootGuid] = objectConfig.Guid;
            }

            if (objectConfig.Paid && LicenseInfo.IsDemo)
            {
                IconCanvasGroup.alpha = 0.2f;
                LockedImage.gameObject.SetActive(true);
            }
        }
        
        public static void ResetCache()
        {
            SessionIds.Clear();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {

        }

        public void OnDrag(PointerEventData eventData)
        {
            if (EditorCanvasEventSystem.IsPointerOverUI || EditorSpawnManager.IsSpawnBlocked || _spawnIsBlocked)
            {
                return;
            }

            _editorController.SpawnNewObject(_prefabObject);

        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Evaluated on press, before any drag event, so OnDrag reads an answer for the current
            // gesture.
            _spawnIsBlocked = !_editorController.CanSpawnObject(_prefabObject);
        }
    }
}
