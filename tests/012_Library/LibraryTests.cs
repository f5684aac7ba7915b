using System.Linq;
using System.Reflection;
using Evvavo;
using Evvavo.Data;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Handlers;
using Evvavo.DesktopEditor.UI;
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
