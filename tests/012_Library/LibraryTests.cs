using System.Linq;
using System.Reflection;
using Evvavo;
using Evvavo.Cef;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Handlers;
using Evvavo.DesktopEditor.UI;
using Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PlatformTests
{
    public class LibraryTests
    {
        private const string ViewKey = "OBJECTS_LIBRARY_VIEW_OPTION";

        public LibraryTests()
        {
            Backend.Start();
            Scenes.Reset(GameMode.Edit);
            new GameObject("Listener").AddComponent<ProjectDataListener>();
        }

        private static void Open() => Evvavo.Client.Program.LoadProject(Scenes.ExampleProject, 0, GameMode.Edit);

        private static T Set<T>(object target, string field, T value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
            return value;
        }

        private static T Ui<T>(string name, Transform parent = null) where T : Component
        {
            var gameObject = new GameObject(name, typeof(RectTransform));
            gameObject.transform.SetParent(parent, false);
            return gameObject.AddComponent<T>();
        }

        /// <summary>
        /// The editor's object as the editor scene holds it, not started: the panels only reach its
        /// library and spawn managers.
        /// </summary>
        private static EditorController Editor()
        {
            var gameObject = new GameObject("Editor");
            gameObject.SetActive(false);
            EditorController editor = gameObject.AddComponent<EditorController>();
            editor.SpawnManager = gameObject.GetComponent<EditorSpawnManager>();
            gameObject.AddComponent<EditorLibraryManager>();
            return editor;
        }

        private static LibraryObjectPreview Preview(EditorController editor, PrefabObject prefabObject)
        {
            LibraryObjectPreview preview = Ui<LibraryObjectPreview>("Preview");
            preview.Icon = Ui<RawImage>("Icon", preview.transform);
            preview.Text = Ui<TextMeshProUGUI>("Text", preview.transform);
            preview.LockedImage = Ui<Image>("Locked", preview.transform);
            preview.LockedImage.gameObject.SetActive(false);
            preview.IconCanvasGroup = preview.gameObject.AddComponent<CanvasGroup>();
            if (prefabObject != null)
            {
                preview.Init(prefabObject, editor);
            }

            return preview;
        }

        private static LibraryResourcePreview ResourcePreview()
        {
            LibraryResourcePreview preview = Ui<LibraryResourcePreview>("Resource");
            preview.Text = Ui<TextMeshProUGUI>("Text", preview.transform);
            preview.Image = Ui<Image>("Image", preview.transform);
            Set(preview, "TypeImage", Ui<Image>("Type", preview.transform));
            return preview;
        }

        /// <summary>
        /// Places the object being spawned where the pointer is, as a click on the ground does.
        /// </summary>
        private static ObjectController Place(EditorScene editor)
        {
            editor.CameraController.Camera.transform.SetPositionAndRotation(new Vector3(3, 6, 2), Quaternion.Euler(45, 0, 0));
            Input.SetMousePosition(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f));
            Input.SetMouseButton(0, true);
            PlayerLoopRunner.Step();
            Input.SetMouseButton(0, false);
            PlayerLoopRunner.Step();
            PlayerLoopRunner.Step();
            return editor.Controller.SelectedObjects.Single();
        }

        [Fact]
        public void ResourceKindsWithATemplateAreOfferedAndADraggedImageSpawnsItsTemplateWithIt()
        {
            PlayerPrefs.SetInt("RESOURCE_LIBRARY_VIEW_OPTION", (int) ContentViewMode.Tiles);
            EditorScene editor = EditorScene.Open();
            var panelObject = new GameObject("ResourceLibrary");
            panelObject.SetActive(false);
            var panel = panelObject.AddComponent<EditorResourceLibraryManager>();
            panel.EditorController = editor.Controller;
            panel.Scroll = Ui<ScrollRect>("Scroll");
            panel.Filter = Ui<TMP_InputField>("Filter");
            panel.ResourcesMissing = Ui<EditorUIResourcesMissing>("Missing", panelObject.transform);
            TextMeshProUGUI message = panel.ResourcesMissing.ResourcesMissingMessage = Ui<TextMeshProUGUI>("Message");
            panel.ResourcesMissing.ScrollViewRect = (RectTransform) panel.Scroll.transform;
            Set(panel, "_toggleViewButton", Ui<Button>("Toggle"));
            Set(panel, "_listViewToggleIcon", new GameObject("ListIcon"));
            Set(panel, "_tilesViewToggleIcon", new GameObject("TilesIcon"));
            RectTransform tiles = Set(panel, "_tilesContent", Ui<RectTransform>("Tiles"));
            Set(panel, "_listContent", Ui<RectTransform>("List"));
            Set(panel, "_resourceIconPrefabTile", ResourcePreview());
            Set(panel, "_resourceIconPrefabList", ResourcePreview());
            panelObject.SetActive(true);

            // Images, models and audio have their template types; video has none and shows as missing.
            Backend.Pump(() => tiles.childCount == 4 && message.enabled);
            LibraryResourcePreview[] previews = tiles.GetComponentsInChildren<LibraryResourcePreview>();
            Assert.Equal(new[] { "Birds", "Brick wall", "Chair", "Sky photo" }, previews.Select(x => x.Text.text).OrderBy(x => x));
            LibraryResourcePreview brick = previews.Single(x => x.Text.text == "Brick wall");
            Backend.Pump(() => brick.Texture);

            brick.OnDrag(null);
            Backend.Pump(() => editor.Controller.SpawnManager.ObjectPlacer.SpawnPoint is ObjectSpawnPointOverride point && point
                && point.ObjectController?.Resources.Count == 1);
            ObjectController placed = Place(editor);
            Assert.IsType<EvvavoImageWrapper>(placed.Wrapper);
            Assert.Equal("2f0c7d1e6a5b4c3d8e9f0a1b2c3d4e5f", placed.Resources.Values.Single());
            Assert.Equal("Brick wall", placed.GetUsingResourcesData().Single().GetLocalizedName());
        }

        [Fact]
        public void LibraryObjectDraggedInIsSpawnedAndPlaced()
        {
            EditorScene editor = EditorScene.Open();
            var fence = new PrefabObject
            {
                Id = 105, Guid = "0a7f3e5d2c914b6e8d1f4a2b3c5e6f70", RootGuid = "f993023784d14c85b9cd6df4820710bd", Name = new I18n { en = "Fence" },
                Type = "Varwin.Types.Fence_f993023784d14c85b9cd6df4820710bd.Fence"
            };
            LibraryObjectPreview.ResetCache();
            LibraryObjectPreview preview = Preview(editor.Controller, fence);

            preview.OnPointerDown(null);
            preview.OnDrag(null);
            Backend.Pump(() => editor.Controller.SpawnManager.ObjectPlacer.SpawnPoint is ObjectSpawnPointOverride point && point && point.ObjectController != null);
            ObjectController placed = Place(editor);

            Assert.Equal(105, placed.IdObject);
            Assert.Contains(fence, ProjectData.ProjectStructure.Objects);
            Assert.False(EditorSpawnManager.IsSpawnBlocked);
        }

        [Fact]
        public void VersionsWindowOpensItsPageBuiltFromTheSettingsInTheWebPanel()
        {
            Open();
            (string webHost, string refresh, string access, int workspace) = (Settings.Instance.WebHost, GraphQLApi.RefreshToken, GraphQLApi.AccessToken, GraphQLApi.WorkspaceId);
            Settings.Instance.WebHost = "https://web.example";
            GraphQLApi.RefreshToken = "refresh";
            GraphQLApi.WorkspaceId = 7;
            GraphQLApi.AccessToken = "access";
            try
            {
                var windowObject = new GameObject("Versions", typeof(RectTransform));
                windowObject.SetActive(false);
                var window = windowObject.AddComponent<ObjectVersionWindow>();
                var page = new GameObject("Page", typeof(RectTransform), typeof(RawImage));
                page.transform.SetParent(windowObject.transform, false);
                CefRawImage image = Set(window, "_cefRawImage", page.AddComponent<CefRawImage>());
                windowObject.SetActive(true);
                Assert.False(windowObject.activeSelf);

                typeof(ObjectVersionWindow).GetMethod("ShowWindow", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
                PlayerLoopRunner.Step();

                Assert.True(windowObject.activeSelf && ModalWindow.IsModalWindowActive);
                Assert.Equal($"https://web.example/objects-versions-modal?refresh_token=refresh&workspace_id=7&project_id=1&scene_id={ProjectData.SceneId}&lang=en&access_token=access", image.GetUrl());
                Assert.Equal(768, page.GetComponent<RawImage>().texture.width);
                window.HideWindow();
                Assert.False(ModalWindow.IsModalWindowActive);
            }
            finally
            {
                (Settings.Instance.WebHost, GraphQLApi.RefreshToken, GraphQLApi.AccessToken, GraphQLApi.WorkspaceId) = (webHost, refresh, access, workspace);
            }
        }

        [Fact]
        public void ObjectLibraryPagesOnScrollFiltersAndKeepsItsView()
        {
            Open();
            PlayerPrefs.SetInt(ViewKey, (int) ContentViewMode.Tiles);
            EditorController editor = Editor();
            var panelObject = new GameObject("ObjectLibrary");
            panelObject.SetActive(false);
            var panel = panelObject.AddComponent<EditorObjectLibraryManager>();
            panel.EditorController = editor;
            panel.Scroll = Ui<ScrollRect>("Scroll");
            panel.ObjectFilter = Ui<TMP_InputField>("Filter");
            panel.LibraryRefreshNotification = Ui<LibraryRefreshNotification>("Notice");
            panel.LibraryRefreshNotification.gameObject.SetActive(false);
            Set(panel, "_tileIconPrefab", Preview(editor, null));
            Set(panel, "_listIconPrefab", Preview(editor, null));
            Button toggle = Set(panel, "_toggleViewButton", Ui<Button>("Toggle"));
            Set(panel, "_listViewToggleIcon", new GameObject("ListIcon"));
            Set(panel, "_tilesViewToggleIcon", new GameObject("TilesIcon"));
            RectTransform tiles = Set(panel, "_tilesContent", Ui<RectTransform>("Tiles"));
            RectTransform list = Set(panel, "_listContent", Ui<RectTransform>("List"));
            panelObject.SetActive(true);

            Backend.Pump(() => tiles.childCount == 50 && tiles.GetComponentsInChildren<RawImage>().All(x => x.texture));
            Assert.Equal(64, tiles.GetChild(0).GetComponentInChildren<RawImage>().texture.width);

            // Scrolled to the bottom: the second page, without the newer version of a shown object.
            panel.Scroll.onValueChanged.Invoke(Vector2.zero);
            Backend.Pump(() => tiles.childCount == 83);

            panel.ObjectFilter.text = "car";
            Backend.Pump(() => tiles.childCount == 4);
            Assert.All(tiles.GetComponentsInChildren<TextMeshProUGUI>(), x => Assert.StartsWith("Car", x.text));

            toggle.onClick.Invoke();
            Assert.Equal((int) ContentViewMode.List, PlayerPrefs.GetInt(ViewKey));
            Assert.True(list.gameObject.activeSelf && !tiles.gameObject.activeSelf);
            Backend.Pump(() => list.childCount == 4);

            // A rename and a removal reported by the server show on the shown objects.
            Backend.Admin("rename", "{\"id\": 11, \"name\": \"Car Police 2\"}");
            Backend.Admin("remove", "{\"objects\": [49]}");
            Backend.Pump(() => list.GetComponentsInChildren<LibraryObjectPreview>(true).Any(x => !x.enabled));
            Assert.Contains(list.GetComponentsInChildren<TextMeshProUGUI>(), x => x.text == "Car Police 2");
            Assert.True(panel.LibraryRefreshNotification.gameObject.activeSelf);
        }

        [Fact]
        public void RemovalReportedByTheServerMarksTheScenesObjects()
        {
            var handler = new GameObject("Handler").AddComponent<DeletedObjectHandler>();
            PlayerLoopRunner.Step();
            Open();

            Backend.Admin("remove", "{\"objects\": [3, 7]}");
            Backend.Pump(() => GameStateData.MissingInRmsSpawnedObjects.Count == 2);
            Assert.Equal(new[] { 3, 7 }, GameStateData.MissingInRmsSpawnedObjects.OrderBy(x => x));
        }

        [Fact]
        public void PaidObjectIsRefusedInTheStarterEditionAndOpensThePurchasePage()
        {
            Open();
            EditorController editor = Editor();
            GameObject window = editor.SpawnManager.SpawnPaidObjectWindow = new GameObject("SpawnPaid");
            window.SetActive(false);
            var paid = new PrefabObject { Id = 104, Guid = "paid", RootGuid = "paid", Paid = true, Name = new I18n { en = "Paid" } };

            LibraryObjectPreview preview = Preview(editor, paid);
            preview.OnPointerDown(null);

            Assert.True(LicenseInfo.IsDemo);
            Assert.True(preview.LockedImage.gameObject.activeSelf);
            Assert.True(window.activeSelf);
            window.AddComponent<SpawnPaidWindow>().OpenLicenses();
            Assert.Equal("https://licenses.example/BuyLicense", Application.LastOpenedUrl);
        }

        [Fact]
        public void UpdateCheckerLightsTheButtonWhenALibraryObjectHasANewerVersion()
        {
            Open();
            var highlighted = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            var buttonObject = new GameObject("Versions", typeof(Image));
            buttonObject.SetActive(false);
            var checker = buttonObject.AddComponent<ToolbarVersionButtonUpdateChecker>();
            Set(checker, "_highlightedSprite", highlighted);
            ProjectData.ObjectsAreLoaded = true;
            buttonObject.SetActive(true);

            Backend.Pump(() => buttonObject.GetComponent<Image>().sprite == highlighted);

            // The project takes the newer version: the button goes back.
            Backend.Admin("replace", "{\"guid\": \"f993023784d14c85b9cd6df4820710bd\", \"newGuid\": \"0a7f3e5d2c914b6e8d1f4a2b3c5e6f70\"}");
            Backend.Pump(() => buttonObject.GetComponent<Image>().sprite == null);
        }
    }
}
