/*
 * Resource picker window for a ResourcePropertyField. Show binds the field and queues a
 * ResourceRequestManager request for the wanted resource type. The manager is polled every fixed
 * step with the filter text and delivers results to OnResourcesLoaded, which clones one list or
 * tile item per resource. Showing the window and scrolling near the end ask for more items. Filter
 * edits, view switches and library refreshes reload through ReloadLibrary, which clears the items.
 * The chosen view mode is saved in PlayerPrefs, resources removed from the library are dimmed in
 * place, and picking an item writes the matching resource into the field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Evvavo.Data.ServerData;

namespace Evvavo.DesktopEditor.UI
{
    public class ResourceWindow : BaseWindow
    {
        /// <summary>
        /// PlayerPrefs key that stores the view mode as an int.
        /// </summary>
        private const string SaveViewKey = "RESOURCE_WINDOW_LIBRARY_VIEW_OPTION";
        /// <summary>
        /// Scroll positions at or below this normalized y (near the list's end) ask the request
        /// manager for more items.
        /// </summary>
        private const float ScrollThreshold = 0.15f;
        
        public ScrollRect Scroll;
        public TMP_InputField filterInputField;
        public GameObject ResourcesNotFoundMessage;
        public LibraryRefreshNotification LibraryRefreshNotification;
        
        private Vector2 _dragStartDelta;
        /// <summary>
        /// Field that the picked resource is written to. Show sets it.
        /// </summary>
        private ResourcePropertyField _field;
        private readonly ResourceRequestManager _resourceRequestManager = new ResourceRequestManager();
        private EditorLibraryManager _editorLibraryManager;
        private readonly Color _markedAsRemovedColor = new Color(1, 1, 1, 0.4f);
        /// <summary>
        /// Maps a resource id to its drawn button. It is reset on each load, so
        /// MarkResourcesAsRemoved reaches only the latest batch's buttons.
        /// </summary>
        private readonly Dictionary<int, ResourceToggleButton> _resourceIdToggleButtons = new Dictionary<int, ResourceToggleButton>();
        
        [SerializeField] private ContentViewMode _viewMode;
        [SerializeField] private Button _toggleViewButton;
        [SerializeField] private GameObject _listViewModeIcon;
        [SerializeField] private GameObject _tileViewModeIcon;
        [SerializeField] private RectTransform _tileContent;
        [SerializeField] private RectTransform _listContent;
        [SerializeField] private ResourceToggleButton _tileViewResourceItem;
        [SerializeField] private ResourceToggleButton _listViewResourceItem;
        
        public static ResourceWindow Instance { get; private set; }
        /// <summary>
        /// The view mode picks both the content container and the item template. Clones are placed
        /// under the template's own parent.
        /// </summary>
        private RectTransform ContentParent => _viewMode == ContentViewMode.List ? _listContent : _tileContent;
        private ResourceToggleButton ResourceItem => _viewMode == ContentViewMode.List ? _listViewResourceItem : _tileViewResourceItem;

        private void Awake()
        {
            InitWindow();

            // The first window to wake becomes the instance; later ones leave it unchanged.
            if (!Instance)
            {
                Instance = this;
            }
            
            RectTransform = (RectTransform) transform;
            Scroll.onValueChanged.AddListener(OnScrollViewChange);
            // Every edit of the filter text reloads the list.
            filterInputField.onValueChanged.AddListener(_ => ReloadLibrary());
        }

        private void Start()
        {
            _editorLibraryManager = EditorController.Instance.GetComponent<EditorLibraryManager>();
            // With no saved preference, the Tiles view is used.
            ContentViewMode savedMode = PlayerPrefs.HasKey(SaveViewKey) ? (ContentViewMode) PlayerPrefs.GetInt(SaveViewKey) : ContentViewMode.Tiles;
            SetViewMode(savedMode);
        }

        private void OnEnable()
        {
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryResourcesRemoved += MarkResourcesAsRemoved;
                ProjectDataListener.Instance.LibraryItemCreated += CreateLibraryObjects;
            }

            // This is null on the first enable, because Start assigns the manager afterwards. The
            // refresh hook is therefore made only on later enables.
            if (_editorLibraryManager)
            {
                _editorLibraryManager.LibraryRefresh += ReloadLibrary;
            }

           _toggleViewButton.onClick.AddListener(ToggleViewMode);
        }

        private void OnDisable()
        {
            if (ProjectDataListener.Instance)
            {
                ProjectDataListener.Instance.LibraryResourcesRemoved -= MarkResourcesAsRemoved;
                ProjectDataListener.Instance.LibraryItemCreated -= CreateLibraryObjects;
            }

            if (_editorLibraryManager)
            {
                _editorLibraryManager.LibraryRefresh -= ReloadLibrary;                
            }
            
            _toggleViewButton.onClick.RemoveListener(ToggleViewMode);
        }

        private void OnDestroy()
        {
            Scroll.onValueChanged.RemoveAllListeners();
            filterInputField.onValueChanged.RemoveAllListeners();
        }

        private void ToggleViewMode()
        {
            SetViewMode(_viewMode == ContentViewMode.List ? ContentViewMode.Tile : ContentViewMode.List);
        }

        private void SetViewMode(ContentViewMode savedMode)
        {
            _viewMode = savedMode;
            bool isList = _viewMode == ContentViewMode.List;
            // Each icon is shown while the other mode is active, so the button shows the mode it
            // switches to.
            _listViewModeIcon.SetActive(!isList);
            _tileViewModeIcon.SetActive(isList);
            _listContent.gameObject.SetActive(isList);
            _tileContent.gameObject.SetActive(!isList);
            // Points the scroll rect at the visible container before reloading.
            Scroll.content = ContentParent;
            PlayerPrefs.SetInt(SaveViewKey, (int) _viewMode);
            ReloadLibrary();
        }
        
        private void FixedUpdate()
        {
            // Polls the request manager every fixed step with the current filter text. Show and
            // scrolling near the end set its want-to-load flag.
            _resourceRequestManager.UpdateLibrary(filterInputField.text);
        }

        private void CreateLibraryObjects()
        {
            // The refresh notice is shown only while this component is enabled.
            LibraryRefreshNotification.gameObject.SetActive(enabled);
        }

        private void MarkResourcesAsRemoved(int[] ids)
        {
            foreach ((_, ResourceToggleButton resourceToggleButton) in _resourceIdToggleButtons.Where(resourceToggleButton => ids.Contains(resourceToggleButton.Key)))
            {
                // Matching buttons drop to 40% opacity and their component is disabled. Ids with
                // no drawn button are ignored.
                resourceToggleButton.Image.color = _markedAsRemovedColor;
                resourceToggleButton.enabled = false;
            }
        }

        private void ReloadLibrary()
        {
            // Passes ClearWindow as the callback that removes the current items.
            _resourceRequestManager.ReloadLibrary(ClearWindow);
        }

        public void Show(ResourcePropertyField field, ResourceRequestType requestType)
        {
            // Showing for the same field while the window is open only pulls it back inside the
            // screen.
            if (_field == field && Instance.gameObject.activeSelf)
            {
                WindowUtils.ConstraintWindowBordersOnScreen(RectTransform);
                return;
            }

            ShowWindow();
            _field = field;
            // Drops the resources cached for the previous field. A new request is queued only when
            // none is pending.
            _resourceRequestManager.Resources?.Clear();

            if (!_resourceRequestManager.HasResourceRequests())
            {
                SetupResourceRequest(requestType);
            }
        }

        protected override void ShowWindow()
        {
            base.ShowWindow();
            _resourceRequestManager.SetWantToLoad();
            // Focuses the filter box so typing filters at once.
            filterInputField.ActivateInputField();
        }

        public void OnToggle(ResourceToggleButton button)
        {
            // Looks the resource up by guid among the loaded ones. List.Find yields null when
            // nothing matches, and that null is passed to the field.
            _field.SetProperty(_resourceRequestManager.Resources.Find(dto => dto.Guid.Equals(button.ResourceGuid)));
        }

        public override void HideWindow()
        {
            ClearWindow();
            // Clearing the text without notification avoids the reload that the filter listener
            // would trigger.
            filterInputField.SetTextWithoutNotify("");
            _resourceRequestManager.ClearResourceRequests();
            CursorChanger.ClearAndUpdateCursor();
            base.HideWindow();
        }

        private void SetupResourceRequest(ResourceRequestType requestType)
        {
            ResourceRequestManager.ResourceRequest resourceRequest = new ResourceRequestManager.ResourceRequest()
            {
                ResourceType = requestType,
                OnResourcesLoaded = OnResourcesLoaded
            };
            _resourceRequestManager.AddResourceRequest(resourceRequest);
        }

        private void OnResourcesLoaded(IEnumerable<ResourceDto> resources)
        {
            // Forgets the drawn buttons before the new ones register. Add throws if one batch has
            // two resources with the same id.
            _resourceIdToggleButtons.Clear();
            DrawNewResources(resources);
            // Rebuilds the layouts under the active template's parent after the new items are
            // added.
            UiUtils.RebuildLayouts(ResourceItem.transform.parent.gameObject, true);
            // The not-found message depends on the manager's whole resource list, not on this
            // batch.
            ResourcesNotFoundMessage.SetActive(_resourceRequestManager.Resources.Count == 0);
        }

        private void DrawNewResources(IEnumerable<ResourceDto> newRes)
        {
            // Create new Items
            foreach (ResourceDto dto in newRes)
            {
                ResourceToggleButton newItem = Instantiate(ResourceItem, ResourceItem.transform.parent);
                newItem.Init(this, dto);
                _resourceIdToggleButtons.Add(dto.Id, newItem);
            }
        }

        private void ClearWindow()
        {
            // Delete Items
            foreach (Transform childTransform in ResourceItem.transform.parent)
            {
                // Only active children are destroyed and inactive ones stay. Destroy takes effect
                // at the end of the frame.
                if (childTransform && childTransform.gameObject && childTransform.gameObject.activeSelf)
                {
                    Destroy(childTransform.gameObject);
                }
            }
        }

        private void OnScrollViewChange(Vector2 scrollValue)
        {
            // Normalized y runs from 1 at the top to 0 at the bottom. At 0.1 more items are
            // requested; at 0.5 nothing happens.
            if (scrollValue.y > ScrollThreshold)
            {
                return;
            }

            _resourceRequestManager.SetWantToLoad();
        }
    }
}
