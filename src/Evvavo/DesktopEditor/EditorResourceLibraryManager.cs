/*
 * Fills the editor's resource library panel with one icon per resource, grouped by type. In Awake
 * it builds one request per type and queries each type's template object by its root GUID; a
 * type's request is registered only if its template is found, otherwise the panel marks that type
 * missing. Each frame the request manager is driven with the filter text, and loaded pages come
 * back through OnResourcesLoaded to be placed by sibling index inside their type group. Changing
 * the filter or view mode, or a library refresh, clears the panel and reloads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Object = UnityEngine.Object;

namespace Evvavo.DesktopEditor
{
    public class EditorResourceLibraryManager : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// PlayerPrefs key holding the last view mode as an int.
        /// </summary>
        private const string SaveViewKey = "RESOURCE_LIBRARY_VIEW_OPTION";
        
        /// <summary>
        /// Root GUIDs used to find each type's template object, which is then handed to every icon
        /// of that type.
        /// </summary>
        private const string EvvavoImageRootGuid = "a04929dc-a29d-4bab-bbd1-fb979d93af47";
        private const string EvvavoModelRootGuid = "cc40f198-fdd2-4b7c-94ca-c1455df48feb";
        private const string EvvavoAudioRootGuid = "5224d1b1-4af2-4efa-86f0-1b8fcc1065c3";
        private const string EvvavoVideoRootGuid = "d5793fbc-f140-4f45-bdcd-1c7b228be325";
        
        public EditorController EditorController;

        public ScrollRect Scroll;
        public TMP_InputField Filter;

        public LibraryRefreshNotification LibraryRefreshNotification;
        public EditorUIResourcesMissing ResourcesMissing;

        private EditorLibraryManager _editorLibraryManager;

        /// <summary>
        /// Offsets only order the groups and key the counts in _loadedCountsByOffset; they are
        /// never used as sibling indices themselves.
        /// </summary>
        private const int ImageSiblingIndexOffset = 0;
        /// <summary>
        /// Each resource type gets its own offset so images, models, audio and video stay grouped
        /// in that order. Each batch goes after the icons already loaded for its own and earlier
        /// groups.
        /// </summary>
        private const int ModelSiblingIndexOffset = 10000;
        private const int AudioSiblingIndexOffset = 20000;
        private const int VideoSiblingIndexOffset = 30000;

        private readonly Color _markedAsRemovedColor = new Color(1f, 1f, 1f, 0.4f);
        
        private readonly ResourceRequestManager _resourceRequestManager = new ResourceRequestManager();

        /// <summary>
        /// Built in Awake; a request reaches the manager only once its type's template is found.
        /// </summary>
        private Dictionary<ResourceRequestType, ResourceRequestManager.ResourceRequest> _resourceRequestsTypes;

        /// <summary>
        /// Template per type, set when its query returns; holds null if no object matched the root
        /// GUID.
        /// </summary>
        private readonly Dictionary<ResourceRequestType, PrefabObject> _embeddedObjects =
            new Dictionary<ResourceRequestType, PrefabObject>();
        
        /// <summary>
        /// Icon per resource GUID, overwritten when that resource is loaded again; read by
        /// TryGetTexturePreview and MarkResourcesAsRemoved.
        /// </summary>
        private readonly Dictionary<string, LibraryResourcePreview> _resourceObjects =
            new Dictionary<string, LibraryResourcePreview>();
        
        private readonly Dictionary<string, Sprite> _iconCache = new Dictionary<string, Sprite>();

        /// <summary>
        /// Icons placed so far per group offset; cleared together with the scroll view.
        /// </summary>
        private readonly Dictionary<int, int> _loadedCountsByOffset = new Dictionary<int, int>();

        [Header("Change Type")]
        [SerializeField]
        private Button _toggleViewButton;
        [SerializeField]
        private ContentViewMode _viewMode;
        [SerializeField]
        private GameObject _listViewToggleIcon;
        [SerializeField]
        private GameObject _tilesViewToggleIcon;
        [SerializeField]
        private RectTransform _tilesContent;
        [SerializeField]
        private RectTransform _listContent;
        
        [Header("Prefabs")]
        [SerializeField]
        private LibraryResourcePreview _resourceIconPrefabTile;
        [SerializeField]
        private LibraryResourcePreview _resourceIconPrefabList;
        
        /// <summary>
        /// Both follow _viewMode, so new icons use the current layout.
        /// </summary>
        private RectTransform ContentParent => _viewMode == ContentViewMode.List ? _listContent : _tilesContent;
        private LibraryResourcePreview IconPrefab => _viewMode == ContentViewMode.List ? _resourceIconPrefabList : _resourceIconPrefabTile;
        #endregion


        #region MonoBehaviour

        private void Awake()
        {
            if (!EditorController)
            {
                EditorController = FindObjectOfType<EditorController>();
            }

            // EditorLibraryManager may be absent, which is why Start and OnDestroy check it before
            // touching its event.
            _editorLibraryManager = EditorController.GetComponent<EditorLibraryManager>();

            // Each request captures its type and group offset; the callback reads the template
            // only when a page arrives, after the template's query has stored it.
            _resourceRequestsTypes = new Dictionary<ResourceRequestType, ResourceRequestManager.ResourceRequest>()
            {
                {
                    ResourceRequestType.Image,
                    CreateRequest(ResourceRequestType.Image, ImageSiblingIndexOffset)
                },
                {
                    ResourceRequestType.Object3d, 
                    CreateRequest(ResourceRequestType.Object3d, ModelSiblingIndexOffset)
                },
                {
                    ResourceRequestType.Audio, 
                    CreateRequest(ResourceRequestType.Audio, AudioSiblingIndexOffset)
                },
                {
                    ResourceRequestType.Video,
                    CreateRequest(ResourceRequestType.Video, VideoSiblingIndexOffset)
                }
            };

            Scroll.onValueChanged.AddListener(OnScrollViewChange);

            Filter.SetTextWithoutNotify("");
            // Every change to the filter text clears the panel and restarts loading.
            Filter.onValueChanged.AddListener((_) => ReloadLibrary());
            
            // Starts one async query per type; each type's request is registered only when its
            // query completes.
            LoadEmbeddedObjects();
        }
        
        private void Start()
        {
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryItemCreated += ShowRefreshNotification;
                ProjectDataListener.Instance.LibraryResourcesRemoved += MarkResourcesAsRemoved;
            }

            if (_editorLibraryManager)
            {
                _editorLibraryManager.LibraryRefresh += ReloadLibrary;
            }

            _toggleViewButton.onClick.AddListener(ToggleViewMode);
            
            ContentViewMode viewMode = PlayerPrefs.HasKey(SaveViewKey)
                ? (ContentViewMode) PlayerPrefs.GetInt(SaveViewKey)
                : ContentViewMode.Grid;

            // SetViewMode also reloads, so the panel's first load starts here.
            SetViewMode(viewMode);
        }

        private void ToggleViewMode()
        {
            // Any mode other than List switches to List.
            ContentViewMode next = _viewMode == ContentViewMode.List ? ContentViewMode.Grid : ContentViewMode.List;
            
            SetViewMode(next);
        }
        
        private void SetViewMode(ContentViewMode viewMode)
        {
            _viewMode = viewMode;

            bool isList = _viewMode == ContentViewMode.List;
            
            // Each toggle icon is shown while the other mode is active.
            _listViewToggleIcon.SetActive(!isList);
            _tilesViewToggleIcon.SetActive(isList);

            _tilesContent.gameObject.SetActive(!isList);
            _listContent.gameObject.SetActive(isList);

            // The ScrollRect must point at the visible container, or scrolling would move the
            // hidden one.
            Scroll.content = isList ? _listContent : _tilesContent;
            
            PlayerPrefs.SetInt(SaveViewKey, (int) _viewMode);
            
            // Rebuilds the icons in the newly active container with that mode's prefab.
            ReloadLibrary();
        }
        
        private void OnDestroy()
        {
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryItemCreated -= ShowRefreshNotification;
                ProjectDataListener.Instance.LibraryResourcesRemoved -= MarkResourcesAsRemoved;
            }

            if (_editorLibraryManager)
            {
                _editorLibraryManager.LibraryRefresh -= ReloadLibrary;
            }
            
            _toggleViewButton.onClick.RemoveListener(ToggleViewMode);
        }

        #endregion

        
        #region Methods

        /// <summary>
        /// Looks up the icon built for this resource's GUID; true means an icon exists, and its
        /// Texture is passed out as is.
        /// </summary>
        public bool TryGetTexturePreview(ResourceDto resourceDto, out Texture2D resourceIcon)
        {
            resourceIcon = null;
            
            if (!_resourceObjects.TryGetValue(resourceDto.Guid, out LibraryResourcePreview resourcePreview))
            {
                return false;
            }
            
            resourceIcon = resourcePreview.Texture;

            return true;
        }

        #endregion
       
        
        #region Events

        /// <summary>
        /// The panel itself is not reloaded here; that waits for
        /// LibraryRefreshNotification.RefreshLibrary.
        /// </summary>
        private void ShowRefreshNotification()
        {
            LibraryRefreshNotification.gameObject.SetActive(true);
        }

        private void Update()
        {
            _resourceRequestManager.UpdateLibrary(Filter.text);
        }

        /// <summary>
        /// Builds icons for one page of a single resource type and places them in that type's
        /// group. An empty page adds nothing.
        /// </summary>
        private void OnResourcesLoaded(IEnumerable<ResourceDto> resources, PrefabObject embedded, int offset)
        {
            List<GameObject> content = new List<GameObject>();

            foreach (ResourceDto resourceDto in resources)
            {
                CreatePrefabIcon(content, resourceDto, embedded);
            }

            if (content.Count > 0)
            {
                UpdateLibraryScrollView(content, offset);
            }
        }

        private void MarkResourcesAsRemoved(int[] ids)
        {
            // One id may match several loaded resources, and all of them are collected.
            List<ResourceDto> removedResources = new List<ResourceDto>();
            
            foreach (int id in ids)
            {
                removedResources.AddRange(_resourceRequestManager.Resources.Where(x => x.Id == id));
            }

            foreach (ResourceDto resourceDto in removedResources)
            {
                // Each matched resource must have an icon under its GUID; it is tinted and
                // disabled rather than destroyed, so it keeps its place in the grid.
                LibraryResourcePreview resourcePreview = _resourceObjects[resourceDto.Guid].GetComponent<LibraryResourcePreview>();
                resourcePreview.Image.color = _markedAsRemovedColor;
                resourcePreview.enabled = false;
            }
        }

        private void ReloadLibrary()
        {
            // Clearing is passed as a callback, so the manager decides when old icons are
            // destroyed relative to restarting its requests.
            _resourceRequestManager.ReloadLibrary(ClearScrollView);
        }
        
        private void ClearScrollView()
        {
            // Counts are reset with the children, so the next page of each group starts from index
            // 0 of its group.
            _loadedCountsByOffset.Clear();

            foreach (Transform content in ContentParent.transform)
            {
                // Unity defers Destroy to the end of the frame, so these children still hold
                // sibling slots until then.
                Destroy(content.gameObject);
            }
        }
        
        private void LoadEmbeddedObjects()
        {
            LoadResourceTemplateObject(EvvavoImageRootGuid, ResourceRequestType.Image);
            LoadResourceTemplateObject(EvvavoModelRootGuid, ResourceRequestType.Object3d);
            LoadResourceTemplateObject(EvvavoAudioRootGuid, ResourceRequestType.Audio);
            LoadResourceTemplateObject(EvvavoVideoRootGuid, ResourceRequestType.Video);
        }

        private void LoadResourceTemplateObject(string guid, ResourceRequestType type)
        {
            // Queries the server for library objects with this root GUID; the callback runs when
            // the async call completes.
            AsyncRunner.Execute(GraphQLApi.GetLibraryObjects(ProjectData.SceneId, null, false, 50, null, new[] { guid }),
                arg =>
                {
                    // A result without edges is treated as empty, which marks the type missing.
                    SetupEmbeddedObject(arg.edges?.Select(container => container.Node) ?? Enumerable.Empty<PrefabObject>(), type, guid);
                });
        }

        private void SetupEmbeddedObject(IEnumerable<PrefabObject> prefabObjects, ResourceRequestType requestType, string rootGuid)
        {
            // Only an object whose RootGuid equals the requested GUID is used, even if the query
            // returned others.
            _embeddedObjects[requestType] = prefabObjects.FirstOrDefault(prefabObject => prefabObject.RootGuid == rootGuid);
            if (_embeddedObjects[requestType] != null)
            { 
                _resourceRequestManager.AddResourceRequest(_resourceRequestsTypes[requestType]);
                ResourcesMissing.SetMissing(requestType, false);
            }
            else
            {
                ResourcesMissing.SetMissing(requestType, true);
            }
        }

        private LibraryResourcePreview CreateNewIconPrefab(ResourceDto resourceDto, PrefabObject prefabObject)
        {
            LibraryResourcePreview libraryResourcePreview = Instantiate(IconPrefab);
            libraryResourcePreview.Init(EditorController, prefabObject, resourceDto);
            
            return libraryResourcePreview;
        }

        private void CreatePrefabIcon(ICollection<GameObject> content, ResourceDto resourceDto, PrefabObject embedded)
        {
            // Replaces any earlier entry for the same GUID in the map.
            _resourceObjects[resourceDto.Guid] = CreateNewIconPrefab(resourceDto, embedded);
            content.Add(_resourceObjects[resourceDto.Guid].gameObject);
        }
        
        private void UpdateLibraryScrollView(List<GameObject> additionContent, int siblingIndexOffset)
        {
            // Insertion point is the number of icons already placed in this group and all earlier
            // groups: with 5 images and 3 models loaded, a new model page and a new audio page
            // both start at index 8.
            int index = _loadedCountsByOffset.Where(pair => pair.Key <= siblingIndexOffset).Sum(pair => pair.Value);

            foreach (GameObject go in additionContent)
            {
                // Passing false keeps the prefab's local layout instead of preserving its world
                // position.
                go.transform.SetParent(ContentParent, false);
                go.transform.SetSiblingIndex(index);
                index++;
            }

            // A group with no entry yet counts as 0.
            _loadedCountsByOffset.TryGetValue(siblingIndexOffset, out int loaded);
            _loadedCountsByOffset[siblingIndexOffset] = loaded + additionContent.Count;
        }

        private void OnScrollViewChange(Vector2 change)
        {
            // Scrolling triggers no loads until at least one resource has arrived.
            if (_resourceRequestManager == null || _resourceRequestManager.Resources.Count == 0)
            {
                return;
            }

            _resourceRequestManager.SetWantToLoad();
        }
        
        /// <summary>
        /// The template is looked up when a page arrives rather than here, because it is stored
        /// only after its query returns.
        /// </summary>
        private ResourceRequestManager.ResourceRequest CreateRequest(ResourceRequestType type, int offset)
        {
            return new ResourceRequestManager.ResourceRequest()
            {
                ResourceType = type,
                OnResourcesLoaded = (resources) => { OnResourcesLoaded(resources, _embeddedObjects[type], offset); }
            };
        }
        
        #endregion
    }
}
