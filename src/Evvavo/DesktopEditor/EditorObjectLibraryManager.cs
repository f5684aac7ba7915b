/*
 * Builds the editor's object library panel by fetching pages of library objects over GraphQL and
 * turning each new object into a preview under either the tiles or the list content. Setup waits
 * for the project structure, then a forced reload clears all previews and loads the first page.
 * The unfiltered first page, and any unfiltered pages after it, are kept in memory so a later
 * unfiltered reload can rebuild the panel without another request. Filter edits and scrolling near
 * the bottom only set flags while a 0.5 s window is open or requests are running, and Update turns
 * those flags into a reload or a next-page load. Events from ProjectDataListener rename previews,
 * dim removed ones or show a refresh notice, and the chosen view mode is stored in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.WWW;

namespace Evvavo.DesktopEditor
{
    public class EditorObjectLibraryManager : MonoBehaviour
    {
        public EditorController EditorController;
        public LibraryRefreshNotification LibraryRefreshNotification;

        public ScrollRect Scroll;
        public TMP_InputField ObjectFilter;
        
        [Header("Prefabs")] 
        [SerializeField] private LibraryObjectPreview _tileIconPrefab;
        [SerializeField] private LibraryObjectPreview _listIconPrefab;

        [Header("Change View Type")] 
        [SerializeField] private Button _toggleViewButton;
        [SerializeField] private ContentViewMode _viewMode;
        [SerializeField] private GameObject _listViewToggleIcon;
        [SerializeField] private GameObject _tilesViewToggleIcon;
        [SerializeField] private RectTransform _tilesContent;
        [SerializeField] private RectTransform _listContent;

        /// <summary>
        /// Objects shown in the current panel, keyed by object Id. This is cleared on every reload
        /// and read by RemovePackageObjects and the scroll check.
        /// </summary>
        private readonly Dictionary<int, PrefabObject> _prefabObjects = new Dictionary<int, PrefabObject>();
        /// <summary>
        /// Downloaded icon textures keyed by the full URI (ApiHost plus IconResource). They survive
        /// reloads and are only flushed, and destroyed, once there are more than MaxCachedIcons of
        /// them.
        /// </summary>
        private readonly Dictionary<string, Texture2D> _cachedIcons = new Dictionary<string, Texture2D>();
        /// <summary>
        /// Preview instances are kept per view mode and keyed by object Id. Only the dictionary for
        /// the active mode is filled, through PrefabObjectsIcons.
        /// </summary>
        private readonly Dictionary<int, GameObject> _prefabObjectTilesIcons = new Dictionary<int, GameObject>();
        private readonly Dictionary<int, GameObject> _prefabObjectListIcons = new Dictionary<int, GameObject>();

        private const string SaveViewKey = "OBJECTS_LIBRARY_VIEW_OPTION";
        private static readonly Color MarkedAsRemovedColor = new Color(1, 1, 1, 0.4f);

        private const int MaxCachedIcons = 500;
        private const float DebounceTime = 0.5f;
        private const int ObjectRequestLimit = 50;
        /// <summary>
        /// This starts above DebounceTime, so the first filter edit can reload at once instead of
        /// waiting.
        /// </summary>
        private float _debounceElapsed = 1f;
        /// <summary>
        /// Holds the unfiltered result list. Null means nothing is cached, and the next unfiltered
        /// first-page load requests it from the server.
        /// </summary>
        private List<PrefabObject> _defaultLibraryRequest;
        /// <summary>
        /// End cursor of the last page appended to _defaultLibraryRequest.
        /// </summary>
        private string _defaultLibraryEndCursor;

        private LibraryObjectPreview IconPrefab => _viewMode == ContentViewMode.Tiles ? _tileIconPrefab : _listIconPrefab;
        private RectTransform ContentParent => _viewMode == ContentViewMode.Tiles ? _tilesContent : _listContent;
        private Dictionary<int, GameObject> PrefabObjectsIcons => _viewMode == ContentViewMode.Tiles ? _prefabObjectTilesIcons : _prefabObjectListIcons;

        private EditorLibraryManager _editorLibraryManager;

        #region UnityMethods

        /// <summary>
        /// If no controller is assigned, the first one in the scene is used. EditorLibraryManager
        /// is read from the controller's GameObject and may be null, which Start checks.
        /// </summary>
        private void Awake()
        {
            if (!EditorController)
            {
                EditorController = FindObjectOfType<EditorController>();
            }

            _editorLibraryManager = EditorController.GetComponent<EditorLibraryManager>();

            Scroll.onValueChanged.AddListener(OnScrollViewChange);
            ObjectFilter.onValueChanged.AddListener(FilterLibrary);
            _toggleViewButton.onClick.AddListener(ToggleViewPressed);
        }

        private void Start()
        {
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryItemCreated += CreateLibraryObjects;
                ProjectDataListener.Instance.LibraryObjectsUpdated += UpdateLibraryObjects;
                ProjectDataListener.Instance.LibraryObjectsRemoved += MarkObjectsAsRemoved;
                ProjectDataListener.Instance.LibraryPackagesRemoved += RemovePackageObjects;
            }
            
            if (_editorLibraryManager)
            {
                _editorLibraryManager.LibraryRefresh += ForceReloadLibraryObjects;
            }

            // Setup runs again on every scene load, which restarts the wait for the project
            // structure.
            ProjectData.SceneLoaded += Setup;
            // The stored int is cast straight to the enum; Tiles is the default when nothing is saved.
            ContentViewMode viewMode = PlayerPrefs.HasKey(SaveViewKey) ? (ContentViewMode)PlayerPrefs.GetInt(SaveViewKey) : ContentViewMode.Tiles;
            // This also triggers a reload, because reloadLibrary defaults to true.
            SetViewMode(viewMode);
        }

        private void OnDestroy()
        {
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryItemCreated -= CreateLibraryObjects;
                ProjectDataListener.Instance.LibraryObjectsUpdated -= UpdateLibraryObjects;
                ProjectDataListener.Instance.LibraryObjectsRemoved -= MarkObjectsAsRemoved;
                ProjectDataListener.Instance.LibraryPackagesRemoved -= RemovePackageObjects;
            }
            
            if (_editorLibraryManager)
            {
                _editorLibraryManager.LibraryRefresh -= ForceReloadLibraryObjects;
            }

            ProjectData.SceneLoaded -= Setup;
            _toggleViewButton.onClick.RemoveListener(ToggleViewPressed);
        }

        /// <summary>
        /// If a scene-load Setup was skipped while this object was inactive, it runs here once the
        /// object is enabled, unless setup has already finished.
        /// </summary>
        private void OnEnable()
        {
            if (_isReady)
            {
                return;
            }

            Setup();
        }

        #endregion

        public bool TryGetCachedIcon(in string uri, out Texture2D icon)
        {
            return _cachedIcons.TryGetValue(uri, out icon);
        }

        private void ToggleViewPressed()
        {
            SetViewMode(_viewMode == ContentViewMode.List ? ContentViewMode.Tiles : ContentViewMode.List);
        }

        /// <summary>
        /// The toggle icon for the other mode is shown, since it marks what the button switches to.
        /// The choice is saved to PlayerPrefs on every call. Pass reloadLibrary as false when the
        /// caller reloads on its own.
        /// </summary>
        private void SetViewMode(ContentViewMode viewMode, bool reloadLibrary = true)
        {
            _viewMode = viewMode;

            bool isList = _viewMode == ContentViewMode.List;

            _listViewToggleIcon.SetActive(!isList);
            _tilesViewToggleIcon.SetActive(isList);

            _tilesContent.gameObject.SetActive(!isList);
            _listContent.gameObject.SetActive(isList);

            Scroll.content = isList ? _listContent : _tilesContent;
            
            PlayerPrefs.SetInt(SaveViewKey, (int)_viewMode);

            if (reloadLibrary)
            {
                ReloadLibrary();
            }
        }

        #region Reaction on events

        private bool _isReady;

        /// <summary>
        /// Setup returns without doing anything when inactive, because coroutines cannot start
        /// there. Otherwise it clears the ready flag so Update stops acting, and restarts any
        /// pending setup wait.
        /// </summary>
        private void Setup()
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            _isReady = false;
            StopAllCoroutines();
            StartCoroutine(SetupCoroutine());
        }

        private System.Collections.IEnumerator SetupCoroutine()
        {
            // The library is only loaded once the project structure exists, and only after the end
            // of that frame.
            yield return new WaitUntil(() => ProjectData.ProjectStructure != null);
            yield return new WaitForEndOfFrame();
            _isReady = true;
            ForceReloadLibraryObjects();
        }

        /// <summary>
        /// This is the debounce gate. A pending reload takes priority over a pending page load, and
        /// if both are set, the page load stays pending and runs on a later frame.
        /// </summary>
        private void Update()
        {
            if (!_isReady)
            {
                return;
            }

            _debounceElapsed += Time.deltaTime;

            if (_debounceElapsed < DebounceTime || RequestManager.Instance.WorkingWithRequests)
            {
                return;
            }

            if (_wantReloadObjects)
            {
                ReloadLibrary();
                _wantReloadObjects = false;
            }
            else if (_wantLoadObjects)
            {
                // PrefabObject.EndCursor holds the cursor from the last page response, or the
                // restored cursor of the cached unfiltered pages.
                LoadLibrary(ObjectFilter.text, PrefabObject.EndCursor);
                _wantLoadObjects = false;
            }
        }

        /// <summary>
        /// The refresh notice is only shown while this component is enabled. The new items are not
        /// added until a reload.
        /// </summary>
        private void CreateLibraryObjects()
        {
            if (enabled)
            {
                LibraryRefreshNotification.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Only previews in the current view mode are renamed. The notice appears whenever the list
        /// is non-empty, even if none of the objects are on screen.
        /// </summary>
        private void UpdateLibraryObjects(List<ProjectDataListener.UpdatedLibraryObject> updatedLibraryObjects)
        {
            foreach (ProjectDataListener.UpdatedLibraryObject libObject in updatedLibraryObjects)
            {
                if (PrefabObjectsIcons.TryGetValue(libObject.Id, out GameObject prefab))
                {
                    if (prefab)
                    {
                        prefab.GetComponent<LibraryObjectPreview>().Text.text = libObject.Name;

                    }
                }
            }

            if (updatedLibraryObjects.Count > 0)
            {
                LibraryRefreshNotification.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// This marks every loaded object that belongs to any of the given packages. For example,
        /// with packageIds {3}, an object in packages {1, 3} is marked. Objects that are not loaded
        /// are ignored.
        /// </summary>
        private void RemovePackageObjects(int[] packageIds)
        {
            int[] objectIds = _prefabObjects.Where(objectIdPair => 
                                                       objectIdPair.Value.Packages.Any(package => packageIds.Contains(package.Id)))
                                            .Select(objectIdPair => objectIdPair.Value.Id)
                                            .ToArray();
            
            MarkObjectsAsRemoved(objectIds);
        }

        #endregion

        /// <summary>
        /// Drops the unfiltered cache and the preview cache, then reapplies the view mode without a
        /// nested reload so the content objects and Scroll.content match the mode. After that it
        /// reloads once.
        /// </summary>
        private void ForceReloadLibraryObjects()
        {
            _defaultLibraryRequest = null;
            LibraryObjectPreview.ResetCache();
            SetViewMode(_viewMode, false);
            ReloadLibrary();
        }

        /// <summary>
        /// Clears all previews and bookkeeping, requests the object count separately, and loads the
        /// first page for the current filter text.
        /// </summary>
        private void ReloadLibrary()
        {
            _lastPageLoaded = false;

            // The icon cache is flushed only past the limit. For example, 501 entries are all
            // destroyed at once, while 500 are kept.
            if (_cachedIcons.Count > MaxCachedIcons)
            {
                foreach ((string _, Texture2D icon) in _cachedIcons)
                {
                    Destroy(icon);
                }

                _cachedIcons.Clear();
            }

            _prefabObjects.Clear();
            _prefabObjectTilesIcons.Clear();
            _prefabObjectListIcons.Clear();
            
            foreach (Transform child in _tilesContent.transform)
            {
                Destroy(child.gameObject);
            }
            
            foreach (Transform child in _listContent.transform)
            {
                Destroy(child.gameObject);
            }
            
            AsyncRunner.Execute(GraphQLApi.GetLibraryObjectsCount(), (int objectCount) => { ProjectData.ObjectsCount = objectCount; });
            LoadLibrary(ObjectFilter.text);
        }

        /// <summary>
        /// A one-character filter is ignored. For example, "a" does nothing, while "ab" or clearing
        /// the field to "" triggers a reload. If the window is closed and no requests are running,
        /// it reloads now and restarts the window; otherwise the reload is deferred to Update.
        /// </summary>
        private void FilterLibrary(string newVal)
        {
            if (newVal.Length < 2 && newVal.Length != 0)
            {
                return;
            }

            if (_debounceElapsed >= DebounceTime && !RequestManager.Instance.WorkingWithRequests)
            {
                ReloadLibrary();
                _debounceElapsed = 0;
            }
            else
            {
                _wantReloadObjects = true;
            }
        }
        
        /// <summary>
        /// There are three paths. An unfiltered first page comes from the cache when one exists,
        /// with its end cursor restored so scrolling continues after the cached pages; without a
        /// cache, it is requested and used to seed the cache. A filtered load, or a later page, is
        /// always requested.
        /// </summary>
        private void LoadLibrary(string filter, string after = "")
        {
            if (string.IsNullOrEmpty(after) && string.IsNullOrEmpty(filter))
            {
                if (_defaultLibraryRequest == null)
                {
                    AsyncRunner.Execute(
                        GraphQLApi.GetLibraryObjects(ProjectData.SceneId, filter, EditorController.IsMobileReadyProject, ObjectRequestLimit, after),
                        (Evvavo.GraphQL.Types.LibraryObjectsData.LibraryObjectResponseData.LibraryObjects arg) =>
                        {
                            // A response with no edges is treated as an empty page.
                            PrefabObject[] libraryObjects = arg.edges?.Select(a => a.Node).ToArray() ?? Array.Empty<PrefabObject>();
                            _defaultLibraryRequest = new List<PrefabObject>(libraryObjects);
                            PrefabObject.EndCursor = arg.pageInfo.endCursor;
                            _defaultLibraryEndCursor = arg.pageInfo.endCursor;
                            AddObjects(libraryObjects);
                        });
                }
                else
                {
                    PrefabObject.EndCursor = _defaultLibraryEndCursor;
                    AddObjects(_defaultLibraryRequest);
                }
            }
            else
            {
                AsyncRunner.Execute(
                    GraphQLApi.GetLibraryObjects(ProjectData.SceneId, filter, EditorController.IsMobileReadyProject, ObjectRequestLimit, after),
                    (Evvavo.GraphQL.Types.LibraryObjectsData.LibraryObjectResponseData.LibraryObjects arg) =>
                    {
                        PrefabObject[] libraryObjects = arg.edges?.Select(a => a.Node).ToArray() ?? Array.Empty<PrefabObject>();
                        AddObjects(libraryObjects);

                        // Only unfiltered continuation pages extend the cache and its end cursor,
                        // so the cache always holds one contiguous run of pages from the start.
                        if (string.IsNullOrEmpty(filter) && !string.IsNullOrEmpty(after))
                        {
                            _defaultLibraryRequest.AddRange(libraryObjects);
                            _defaultLibraryEndCursor = arg.pageInfo.endCursor;
                        }

                        PrefabObject.EndCursor = arg.pageInfo.endCursor;
                    });
            }
        }
        
        /// <summary>
        /// Removed objects stay in the panel until the next reload. They are drawn at 40% opacity
        /// with the preview component disabled, and only previews in the current view mode are
        /// affected.
        /// </summary>
        private void MarkObjectsAsRemoved(IEnumerable<int> ids)
        {
            foreach (int id in ids)
            {
                if (PrefabObjectsIcons.TryGetValue(id, out GameObject prefab))
                {
                    if (prefab)
                    {
                        LibraryObjectPreview libraryObjectPreview = prefab.GetComponent<LibraryObjectPreview>();
                        libraryObjectPreview.Icon.color = MarkedAsRemovedColor;
                        libraryObjectPreview.enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// A page is treated as the last one when it returns fewer than ObjectRequestLimit objects,
        /// counting those that were skipped. For example, 50 objects means more may follow, while
        /// 12 ends paging.
        /// </summary>
        private void AddObjects(IEnumerable<PrefabObject> objects)
        {
            List<GameObject> content = new List<GameObject>();

            foreach (PrefabObject prefabObject in objects)
            {
                CheckCreatePrefabIcon(content, prefabObject);
            }

            _lastPageLoaded = objects.Count() < ObjectRequestLimit;

            if (content.Count > 0)
            {
                UpdateLibraryScrollView(content);
            }
        }

        /// <summary>
        /// Embedded objects are skipped, and so are objects whose Guid is already shown (found with
        /// a linear scan). Each object that is kept is recorded and gets a preview in the active
        /// view.
        /// </summary>
        private void CheckCreatePrefabIcon(List<GameObject> content, PrefabObject prefabObject)
        {
            if (prefabObject.Embedded || _prefabObjects.Any(t => t.Value.Guid == prefabObject.Guid))
            {
                return;
            }

            _prefabObjects.Add(prefabObject.Id, prefabObject);
            GameObject prefab = CreateNewIconPrefab(prefabObject);
            PrefabObjectsIcons.Add(prefabObject.Id, prefab);
            content.Add(prefab);
        }

        /// <summary>
        /// The preview stays transparent until it has a texture. A cache hit shows the icon at
        /// once; otherwise the texture is downloaded.
        /// </summary>
        private GameObject CreateNewIconPrefab(PrefabObject prefabObject)
        {
            LibraryObjectPreview icon = Instantiate(IconPrefab);
            icon.Init(prefabObject, EditorController);
            icon.Icon.color = Color.clear;

            string uri = Settings.Instance.ApiHost + prefabObject.IconResource;

            if (_cachedIcons.TryGetValue(uri, out Texture2D iconTexture))
            {
                icon.Icon.texture = iconTexture;
                icon.Icon.color = Color.white;
            }
            else
            {
                RequestTexture request = new RequestTexture(Settings.Instance.ApiHost + prefabObject.IconResource);

                AsyncRunner.Execute(request, (Texture2D response) =>
                {
                    // The preview may have been destroyed by a reload before the download
                    // finished, and a missing texture is ignored, so nothing is cached in either
                    // case.
                    if (!icon || !icon.Icon || !response)
                    {
                        return;
                    }
                    
                    icon.Icon.texture = response;
                    icon.Icon.color = Color.white;
                    _cachedIcons[uri] = response;
                });
            }

            icon.Text.text = prefabObject.Name.LocalizedString();

            return icon.gameObject;
        }

        private void UpdateLibraryScrollView(List<GameObject> additionContent)
        {
            foreach (GameObject prefabContent in additionContent)
            {
                // Passing false keeps the preview's local layout values instead of its world
                // position.
                prefabContent.transform.SetParent(ContentParent.transform, false);
            }
        }

        private bool _wantReloadObjects, _wantLoadObjects;
        private bool _lastPageLoaded;

        /// <summary>
        /// A normalized y of 0 is the bottom and 1 the top, so being within the lowest 10% queues
        /// the next page. This happens only if something is shown and the last page has not been
        /// reached.
        /// </summary>
        private void OnScrollViewChange(Vector2 change)
        {
            if (!_lastPageLoaded && change.y <= 0.1f && _prefabObjects.Count > 0)
            {
                _wantLoadObjects = true;
            }
        }
    }
}
