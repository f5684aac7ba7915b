using System.IO;
using System.Linq;
using Evvavo;
using Evvavo.Cef;
using Evvavo.Core;
using Evvavo.Data;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.UI;
using Evvavo.Types.EvvavoImage_a04929dca29d4babbbd1fb979d93af47;
using UnityEngine;
using Xunit;
using static PlatformTests.EditorScene;

namespace PlatformTests
{
    /// <summary>
    /// The editor's object and resource libraries, the versions button and window, driven by the
    /// typed lines over the backend stand-in. The object library's previews lie at (160, 740) on
    /// the screen, the resource library's at (160, 220); a filter leaves the one wanted on top.
    /// </summary>
    public class LibraryTests
    {
        private const string ObjectPreview = "160 740", ResourcePreview = "160 220";

        private static ObjectController Object(int id) => GameStateData.GetObjectControllerInSceneById(id);

        /// <summary>The names the library shows, from show's lines between the given ones.</summary>
        private static string Names(string from, string to) =>
            string.Join(", ", Client.Type("show").Split(from)[1].Split(to)[0].Split('\n').Select(x => x.Trim()).Where(x => x.StartsWith("text Name ")).Select(x => x.Substring(10)));

        /// <summary>
        /// The names come from the "text Name " lines of the dump and keep their quotes, so the
        /// list checked below is written "\"Fence Column\"".
        /// </summary>
        private static string Objects() => Names("field ObjectFilter", "field ResourceFilter");

        /// <summary>
        /// Resource names lie between the resource filter and the Name field of the dump.
        /// </summary>
        private static string Resources() => Names("field ResourceFilter", "field Name");

        [Fact]
        public void ALibraryObjectDraggedInIsSpawnedPlacedAndUndone()
        {
            Open();
            Client.Type("click ObjectFilter", "type Column", "key Return");
            // Waits until the filter leaves only one object, so it sits at ObjectPreview.
            Backend.Pump(() => Objects() == "\"Fence Column\"");

            Client.Type("mouse " + ObjectPreview, "down", "mouse 900 540");
            // Waits until the dragged object has loaded and the spawn point holds its controller,
            // before the drop.
            Backend.Pump(() => EditorController.Instance.SpawnManager.ObjectPlacer.SpawnPoint is ObjectSpawnPointOverride point && point && point.ObjectController != null);
            Client.Type("mouse " + Table, "up");
            // The dropped object becomes instance 4 and is selected, while its library id is 65.
            Assert.Equal("selection 4", Line("selection"));
            Assert.Equal(65, Object(4).IdObject);
            // Against the side of the Table that the pointer is on, turned to face the camera.
            Assert.Equal(new Vector3(0, 0, 4), Object(4).gameObject.transform.position);
            Assert.Equal(180, Object(4).gameObject.transform.eulerAngles.y, 3);
            // The project's object list gains the new type 65, and spawning is no longer blocked.
            Assert.Contains(ProjectData.ProjectStructure.Objects, x => x.Id == 65);
            Assert.False(EditorSpawnManager.IsSpawnBlocked);

            // Its selection, then its spawn.
            Client.Type("key LeftControl Z", "key LeftControl Z");
            // After its selection and its spawn are undone, the object is gone from the scene.
            Assert.Null(Object(4));
        }

        [Fact]
        public void ResourceKindsWithATemplateAreOfferedAndADraggedImageSpawnsItsTemplateWithItUntilItIsRemoved()
        {
            Open();
            // Images, models and audio have their template types; video has none.
            Backend.Pump(() => string.Join(", ", Resources().Split(", ").OrderBy(x => x)) == "\"Birds\", \"Brick wall\", \"Chair\", \"Sky photo\"");

            Client.Type("click ResourceFilter", "type Brick", "key Return");
            // Also waits for the preview image to load before starting the drag.
            Backend.Pump(() => Resources() == "\"Brick wall\"" && Line("image Image 128x96") != null);
            Client.Type("mouse " + ResourcePreview, "down", "mouse 900 540");
            // The spawn point holds the template object carrying the one dragged resource.
            Backend.Pump(() => EditorController.Instance.SpawnManager.ObjectPlacer.SpawnPoint is ObjectSpawnPointOverride point && point && point.ObjectController?.Resources.Count == 1);
            Client.Type("mouse " + Table, "up");

            ObjectController placed = EditorController.Instance.SelectedObjects.Single();
            Assert.IsType<EvvavoImageWrapper>(placed.Wrapper);
            Assert.Equal("Brick wall", placed.GetUsingResourcesData().Single().GetLocalizedName());

            // The library loses the resource: the object is marked as using a missing one.
            Backend.Admin("remove", "{\"resources\": [1]}");
            // Waits until the one object made from the removed resource counts as using a missing
            // one.
            Backend.Pump(() => GameStateData.CountOfObjectsUsesMissingResources == 1);
            Assert.Contains("2f0c7d1e6a5b4c3d8e9f0a1b2c3d4e5f", GameStateData.MissingResourcesGuids);
        }

        [Fact]
        public void APaidObjectIsRefusedInTheStarterEditionAndOffersThePurchasePage()
        {
            Open();
            Client.Type("click ObjectFilter", "type Premium", "key Return");
            Backend.Pump(() => Objects() == "\"Park Bench Premium\"");

            Client.Type("mouse " + ObjectPreview, "down", "mouse 900 540", "mouse " + Table, "up");
            // In the demo license the drop spawns nothing: the selection stays empty and the
            // paid-object message is shown.
            Assert.True(LicenseInfo.IsDemo);
            Assert.Equal("selection", Line("selection"));
            Assert.Equal("text Message \"PAID_OBJECT\"", Line("text Message \"PAID"));

            Client.Type("click BuyLicense");
            // The buy button opens the purchase page, which is checked through
            // Application.LastOpenedUrl.
            Assert.Equal("https://licenses.example/BuyLicense", Application.LastOpenedUrl);
        }

        [Fact]
        public void ObjectLibraryPagesOnScrollFiltersKeepsItsViewAndShowsTheServersChanges()
        {
            // The view mode is stored before opening so that the library starts in tiles.
            PlayerPrefs.SetInt("OBJECTS_LIBRARY_VIEW_OPTION", (int) ContentViewMode.Tiles);
            Open();
            var library = UnityEngine.Object.FindObjectOfType<EditorObjectLibraryManager>();
            Transform tiles = library.transform.Find("Tiles"), list = library.transform.Find("List");
            // The first page fills 50 tiles, and the "car" filter leaves 4.
            Backend.Pump(() => tiles.childCount == 50);
            // A filter typed and cleared again: the first page comes back, and scrolling goes on from it.
            Client.Type("click ObjectFilter", "type car", "key Return");
            Backend.Pump(() => tiles.childCount == 4);
            Client.Type("click ObjectFilter", "key Backspace", "key Backspace", "key Backspace", "key Return");
            Backend.Pump(() => tiles.childCount == 50);

            // Scrolled to the bottom: the second page, without the newer version of a shown object.
            library.Scroll.onValueChanged.Invoke(Vector2.zero);
            // Scrolling adds the second page, for 83 tiles in all.
            Backend.Pump(() => tiles.childCount == 83);

            Client.Type("click ObjectFilter", "type car", "key Return");
            Backend.Pump(() => tiles.childCount == 4);
            // Every preview the filter leaves starts with "Car".
            Assert.All(tiles.GetComponentsInChildren<LibraryObjectPreview>(), x => Assert.StartsWith("Car", x.Text.text));

            Client.Type("click ObjectsView");
            // Switching the view is stored as List, fills the list and hides the tiles.
            Assert.Equal((int) ContentViewMode.List, PlayerPrefs.GetInt("OBJECTS_LIBRARY_VIEW_OPTION"));
            Backend.Pump(() => list.childCount == 4 && !tiles.gameObject.activeSelf);

            // A rename and a removal reported by the server show on the shown objects.
            Backend.Admin("rename", "{\"id\": 11, \"name\": \"Car Police 2\"}");
            Backend.Admin("remove", "{\"objects\": [49]}");
            // Waits until a preview is turned off for the removed object, then checks the renamed
            // one and the refresh button.
            Backend.Pump(() => list.GetComponentsInChildren<LibraryObjectPreview>(true).Any(x => !x.enabled));
            Assert.Equal("text Name \"Car Police 2\"", Line("text Name \"Car Police"));
            Assert.Equal("button RefreshLibrary \"REFRESH_LIBRARY\"", Line("button RefreshLibrary"));
        }

        [Fact]
        public void AnObjectTheBackendAddsShowsTheResourceLibrarysNoticeAndLaterChangesStillShow()
        {
            Open();
            Backend.Pump(() => Line("text Name \"Car Police\"") != null);
            // An object is added and then another is renamed; the rename still has to reach the
            // list.
            Backend.Admin("add", "{\"Id\": 500, \"Guid\": \"5e1f0c2a9b7d4e3f8a6b1c2d3e4f5a6b\", \"Name\": {\"en\": \"Crate\"}, \"Type\": \"Crate\"}");
            Backend.Admin("rename", "{\"id\": 11, \"name\": \"Car Police 2\"}");
            Backend.Pump(() => Line("text Name \"Car Police 2\"") != null);
            // The refresh notice appears in the resource library's part of the dump, after its
            // filter.
            Assert.Contains("button RefreshLibrary", Client.Type("show").Split("field ResourceFilter")[1]);
        }

        [Fact]
        public void ObjectsRemovedFromTheLibraryAreMarkedInTheSceneAndItIsNotSaved()
        {
            string file = Open();
            // All three scene objects are of type 1, so removing it marks 3 missing objects.
            Backend.Admin("remove", "{\"objects\": [1]}");
            Backend.Pump(() => GameStateData.MissingInRmsSpawnedObjects.Count == 3);

            Client.Type("click " + Chair, "key Delete", "click Play", "click Ok");
            // With missing objects the Play popup's Ok does not save: the mode stays Edit and the
            // Chair stays in the file.
            Assert.Equal(GameMode.Edit, ProjectData.GameMode);
            Assert.Contains("Chair", File.ReadAllText(file));
            Client.Type("key LeftControl S");
            // A save by key is refused as well.
            Assert.Contains("Chair", File.ReadAllText(file));
        }

        [Fact]
        public void TheVersionsPageOpensAtTheBackendsAddressAsTheStartSetsTheWebHost()
        {
            Open();
            Client.Type("click Versions");
            // With no web host set by the test, the versions page starts with the backend's
            // address.
            Assert.StartsWith(Settings.Instance.ApiHost + "/objects-versions-modal?refresh_token=", UnityEngine.Object.FindObjectOfType<CefRawImage>().GetUrl());
        }

        [Fact]
        public void TheVersionsButtonLightsForANewerVersionAndOpensItsPageWithTheSignInPanel()
        {
            Open();
            // Waits until the backend reports a newer version and the button lights up.
            Backend.Pump(() => Line("image NewerVersions") != null);
            (Settings.Instance.WebHost, GraphQLApi.RefreshToken, GraphQLApi.AccessToken, GraphQLApi.WorkspaceId) = ("https://user@web.example", "refresh", "access", 7);

            Client.Type("click Versions");
            Assert.True(ModalWindow.IsModalWindowActive);
            var page = UnityEngine.Object.FindObjectOfType<CefRawImage>();
            // The page address carries the refresh token, workspace 7, project 1, scene 1, the
            // language and the access token, in this order.
            Assert.Equal("https://user@web.example/objects-versions-modal?refresh_token=refresh&workspace_id=7&project_id=1&scene_id=1&lang=en&access_token=access", page.GetUrl());
            Backend.Pump(() => Line("text Site") != null);
            Client.Type("click Continue");
            Assert.Null(Line("text Site"));
            // Continue closes the sign-in panel, and the page is drawn 768 pixels wide.
            Assert.Equal(768, page.GetComponent<UnityEngine.UI.RawImage>().texture.width);

            // The project takes the newer version: the button goes back.
            Backend.Admin("replace", "{\"guid\": \"f993023784d14c85b9cd6df4820710bd\", \"newGuid\": \"0a7f3e5d2c914b6e8d1f4a2b3c5e6f70\"}");
            // Once the project's object is replaced by its newer guid, the indicator goes away.
            Backend.Pump(() => Line("image NewerVersions") == null);
            Client.Type("key Escape");
            Assert.False(ModalWindow.IsModalWindowActive);
            // Escape closes the modal window and leaves the version-changed notice shown.
            Assert.Equal("text Description \"OBJECT_VERSION_CHANGED\"", Line("text Description"));
        }
    }
}
