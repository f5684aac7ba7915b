/*
 * Builds the whole desktop editor in code at run time. Build first creates standalone helper
 * objects, then an inactive root. It adds the root's components, fills their references and wires
 * their buttons, then makes a single SetActive(true) call at the end. Each private helper builds
 * one part from children made by the SceneBuilder helpers, fills the part's fields through name
 * and value pairs, and returns the component its caller hands on. Panels are placed by fixed
 * offsets and sizes from their parent's lower-left corner.
 */
using System;
using Empyrean.ColorPicker;
using Evvavo.Cef;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Handlers;
using Evvavo.DesktopEditor.Inspector;
using Evvavo.DesktopEditor.Tools;
using Evvavo.DesktopEditor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Evvavo.Client.SceneBuilder;

namespace Evvavo.Client
{
    /// <summary>
    /// What the desktop editor's scene holds, as plain objects with no art: the library listener
    /// and the removed-content handlers (made before the objects spawn), the world's descriptor and
    /// the window title, the EditorController with its managers and its screen (toolbar, object and
    /// resource libraries at the left, inspector at the right, log line, windows), the placer and
    /// the editor camera with its tools. The screen leaves the middle free for the scene's view.
    /// </summary>
    public static class EditorScreens
    {
        public static void Build()
        {
            // These handlers, events and fade controllers are made as active objects outside the
            // editor root, so they start at once instead of waiting for the root's activation.
            new GameObject(nameof(DeletedObjectHandler), typeof(DeletedObjectHandler));
            new GameObject(nameof(DeletedResourceHandler), typeof(DeletedResourceHandler));
            new GameObject(nameof(EvvavoEditorEvents), typeof(EvvavoEditorEvents));
            new GameObject(nameof(UIFadeInOutController), typeof(UIFadeInOutController));
            var world = new GameObject("World").AddComponent<WorldDescriptor>();
            // The handler keeps the world's name in step with each loaded scene. With no current
            // scene, the name becomes null.
            ProjectData.SceneLoaded += () => world.Name = ProjectData.CurrentScene?.Name;
            new GameObject(nameof(ApplicationTitleWatcher), typeof(ApplicationTitleWatcher));

            var root = new GameObject("DesktopEditor");
            // Root stays inactive so that no component on it or its children gets Awake or
            // OnEnable until every field below is set. The activation is the last line of Build.
            root.SetActive(false);
            var editor = root.AddComponent<EditorController>();
            // Later lines read CursorChanger, EditorUIManager, EditorInputManager and
            // EditorSpawnManager from root with GetComponent without adding them, so they must be
            // on root once these components are in place.
            Array.ForEach(new[] { typeof(EditorUIConnectionsManager), typeof(EditorHighlightManager), typeof(EditorProjectionToolManager), typeof(EditorObjectsManager), typeof(EditorLibraryManager) },
                x => root.AddComponent(x));
            var cursors = root.GetComponent<CursorChanger>();
            // Each public field of CursorChanger whose type is CursorData gets its own new
            // CursorData. Fields of other types are left alone.
            foreach (System.Reflection.FieldInfo field in typeof(CursorChanger).GetFields())
            {
                if (field.FieldType == typeof(CursorData))
                {
                    field.SetValue(cursors, new CursorData());
                }
            }

            GameObject ui = Canvas("Editor");
            ui.AddComponent<EditorCanvasEventSystem>();
            // Passing false keeps the canvas's local position, rotation and scale under its new
            // parent.
            ui.transform.SetParent(root.transform, false);
            var uiManager = root.GetComponent<EditorUIManager>();
            (uiManager.DesktopEditorUI, uiManager.VrCanvas, uiManager.EditorInputManager) = (ui, new GameObject("VrCanvas"), root.GetComponent<EditorInputManager>());
            uiManager.VrCanvas.transform.SetParent(root.transform);
            // With Panel's lower-left placement, these rects tile a 1920 by 1080 area. The library
            // runs from x 0 to 320 and the inspector from 1560 to 1920, both from y 0 to 1020. The
            // toolbar spans the top, from y 1020 to 1080.
            GameObject library = Panel(ui, "Library", 0, 0, 320, 1020);
            GameObject inspector = Panel(ui, "Inspector", 1560, 0, 360, 1020);
            Button versionsButton = Toolbar(Panel(ui, "Toolbar", 0, 1020, 1920, 60), editor, uiManager);
            // Inside the library, the object list takes y 520 to 1020 and the resource list y 0 to
            // 500.
            ObjectLibrary(Panel(library, "ObjectLibrary", 0, 520, 320, 500), editor);
            ResourceLibrary(Panel(library, "ResourceLibrary", 0, 0, 320, 500), editor);
            Inspector(inspector, editor);

            // The log line sits at the bottom between the sidebars: x 320 plus width 1240 ends at
            // 1560, where the inspector starts. That leaves x 320 to 1560 and y 40 to 1020 for the
            // scene view.
            GameObject log = Panel(ui, "LogConsole", 320, 0, 1240, 40);
            // The console gets both sidebars' transforms, its message text and a background image
            // on a child. The first item of each pair names the field it fills.
            editor.LogConsole = Add<LogConsole>(log, ("leftSidebar", library.transform), ("rightSidebar", inspector.transform),
                ("textToShow", (TextMeshProUGUI) Text(log, "Message")), ("backgroundImage", Child(log, "Background").AddComponent<Image>()));

            var spawner = root.GetComponent<EditorSpawnManager>();
            // The placer is made under root with its Controller set to the editor, and the spawner
            // keeps it.
            spawner.ObjectPlacer = Make<ObjectPlacing>(root, "Placer", (nameof(ObjectPlacing.Controller), editor));
            spawner.SpawnPaidObjectWindow = Child(ui, "SpawnPaidWindow");
            // The paid-object window gets its message and two buttons and is then hidden. Close
            // only hides it again.
            var paid = spawner.SpawnPaidObjectWindow.AddComponent<SpawnPaidWindow>();
            Text(paid.gameObject, "Message", "PAID_OBJECT");
            Button(paid.gameObject, "BuyLicense", "BUY").onClick.AddListener(paid.OpenLicenses);
            Button(paid.gameObject, "Close", "CLOSE").onClick.AddListener(() => paid.gameObject.SetActive(false));
            paid.gameObject.SetActive(false);
            // The spawn point template's mesh renderer is also handed to its override as the view
            // root. The template is parked at y -1000, far below the scene's origin.
            spawner.SpawnPointPrefab = new GameObject("SpawnPoint", typeof(BoxCollider), typeof(MeshRenderer));
            Add<ObjectSpawnPointOverride>(spawner.SpawnPointPrefab, ("_viewRoot", spawner.SpawnPointPrefab.GetComponent<MeshRenderer>()));
            spawner.SpawnPointPrefab.transform.position = new Vector3(0, -1000, 0);

            var versions = Child(ui, "ObjectVersionWindow").AddComponent<ObjectVersionWindow>();
            GameObject page = Child(versions.gameObject, "Page", typeof(RawImage));
            // The page's web image gets a sign-in panel built among the window's prefabs. The
            // window is pointed at that same image.
            Add<CefRawImage>(page, ("_authPanel", SignInPanel(versions.gameObject)));
            Set(versions, "_cefRawImage", page.GetComponent<CefRawImage>());
            Button(versions.gameObject, "Close", "CLOSE").onClick.AddListener(versions.HideWindow);
            // The toolbar's versions button, returned earlier, opens the window.
            versionsButton.onClick.AddListener(versions.Show);

            var camera = new GameObject("EditorCamera", typeof(Camera));
            // Each tool is a fresh ScriptableObject instance made here. The controller gets the
            // camera, the editor and the five tools.
            Add<EditorCameraController>(camera, ("Camera", camera.GetComponent<Camera>()), ("_editorController", editor),
                ("_focusOnObjectTool", ScriptableObject.CreateInstance<FocusOnObjectTool>()), ("_magnifierTool", ScriptableObject.CreateInstance<MagnifierTool>()),
                ("_handTool", ScriptableObject.CreateInstance<HandTool>()), ("_rotateTool", ScriptableObject.CreateInstance<RotateTool>()),
                ("_moveTool", ScriptableObject.CreateInstance<MoveTool>()));
            // This object is made after every part is wired, but before root is activated.
            new GameObject(nameof(ProjectDataListener), typeof(ProjectDataListener));
            // Activating root now runs Awake and OnEnable of its components with all references in
            // place.
            root.SetActive(true);
        }

        /// <summary>An element at a place of its parent's rect: x, y from the parent's lower left corner, and its size.</summary>
        private static GameObject Panel(GameObject parent, string name, float x, float y, float width, float height)
        {
            GameObject panel = Child(parent, name);
            // The cast needs Child to give an object with a RectTransform.
            var rect = (RectTransform) panel.transform;
            // Anchors and pivot all at the parent's lower-left corner make anchoredPosition the
            // offset from that corner and sizeDelta the full size. For example, Panel(ui,
            // "Inspector", 1560, 0, 360, 1020) spans x 1560 to 1920 and y 0 to 1020.
            rect.anchorMin = rect.anchorMax = rect.pivot = Vector2.zero;
            (rect.anchoredPosition, rect.sizeDelta) = (new Vector2(x, y), new Vector2(width, height));
            return panel;
        }

        /// <summary>The toolbar: tools, space, pivot, colliders, undo/redo, copy/paste, save, the mode switches and the versions button.</summary>
        private static Button Toolbar(GameObject toolbar, EditorController editor, EditorUIManager uiManager)
        {
            GameObject tools = Child(toolbar, "Tools");
            // Each tool button passes its name in lower case to ChangeTool, so "Hand" selects
            // "hand" while its caption reads HAND.
            Button Tool(string name) => Action(tools, name, () => uiManager.ChangeTool(name.ToLowerInvariant()));
            Add<ToolsGroup>(tools, ("_editorController", editor), ("_handTool", Tool("Hand")), ("_moveTool", Tool("Move")), ("_rotateTool", Tool("Rotate")), ("_scaleTool", Tool("Scale")));

            GameObject space = Child(toolbar, "Space");
            var spaceGroup = Add<ToolsSpaceGroup>(space, ("LocalButton", Button(space, "Local").gameObject), ("WorldButton", Button(space, "World").gameObject), ("_editorController", editor));
            // Local and World call the same ChangeSpaceMode with no argument, and inactive buttons
            // are included. The pivot and collider groups below are wired the same way.
            Array.ForEach(space.GetComponentsInChildren<Button>(true), x => x.onClick.AddListener(spaceGroup.ChangeSpaceMode));
            GameObject pivot = Child(toolbar, "Pivot");
            var pivotGroup = Add<ToolsPivotGroup>(pivot, ("PivotButton", Button(pivot, "Pivot").gameObject), ("CenterButton", Button(pivot, "Center").gameObject), ("_editorController", editor));
            Array.ForEach(pivot.GetComponentsInChildren<Button>(true), x => x.onClick.AddListener(pivotGroup.ChangePivotMode));
            var connections = editor.GetComponent<EditorUIConnectionsManager>();
            // The connections manager receives the space and pivot groups through their field
            // names.
            Set(connections, "_toolsSpaceGroup", spaceGroup);
            Set(connections, "_toolsPivotGroup", pivotGroup);
            GameObject colliders = Child(toolbar, "Colliders");
            var colliderGroup = Add<ToolsCollidersGroup>(colliders, ("NoneButton", Button(colliders, "CollidersNone").gameObject),
                ("EdgesButton", Button(colliders, "CollidersEdges").gameObject), ("SolidButton", Button(colliders, "CollidersSolid").gameObject), ("_editorController", editor));
            Array.ForEach(colliders.GetComponentsInChildren<Button>(true), x => x.onClick.AddListener(colliderGroup.ChangeColliderVisualisationType));

            GameObject history = Child(toolbar, "UndoRedo");
            Add<UndoRedoButtonsView>(history, ("UndoButtonView", View(Action(history, "Undo", editor.Undo))), ("RedoButtonView", View(Action(history, "Redo", editor.Redo))));
            GameObject clipboard = Child(toolbar, "CopyPaste");
            // Copy and Paste get no click action here, only the views over their buttons.
            Add<CopyPasteButtonsView>(clipboard, ("CopyButtonView", View(Action(clipboard, "Copy", null))), ("PasteButtonView", View(Action(clipboard, "Paste", null))));
            Action(toolbar, "Save", editor.Save);

            GameObject modes = Child(toolbar, "Modes");
            // Play is a plain button outside the mode group, which holds only the other three mode
            // buttons.
            Action(modes, "Play", editor.SetDesktopPlayerMode);
            Add<GameModeButtonsGroup>(modes, ("VRButton", Action(modes, "VR", editor.SetVRMode).gameObject), ("ARButton", Action(modes, "AR", editor.SetARMode).gameObject),
                ("NettleDeskButton", Action(modes, "NettleDesk", editor.SetNettleDeskMode).gameObject));
            GameObject versions = Button(toolbar, "Versions", "VERSIONS").gameObject;
            // The update marker is a child image of the versions button. Its highlighted sprite is
            // made from a new 16 by 16 texture.
            Add<ToolbarVersionButtonUpdateChecker>(Child(versions, "NewerVersions", typeof(Image)),
                ("_highlightedSprite", Sprite.Create(new Texture2D(16, 16), new Rect(0, 0, 16, 16), Vector2.zero)));
            // The scene-object count, list type 0, is read from the toolbar's own transform.
            Status(toolbar, "SceneObjects", toolbar.transform, 0);
            // The button is returned so that Build can hook the versions window, made later, to
            // it.
            return versions.GetComponent<Button>();
        }

        /// <summary>The count of a list (scene objects 0, library objects 1, resources 2) with its label.</summary>
        private static void Status(GameObject parent, string name, Transform content, int listType)
        {
            GameObject status = Child(parent, name);
            Add<ObjectListStatus>(status, ("_content", content), ("_label", Text(status, "Count")), ("_listType", listType));
        }

        /// <summary>A button captioned with its name in capitals, that does the action (if any) when clicked.</summary>
        private static Button Action(GameObject parent, string name, UnityEngine.Events.UnityAction action)
        {
            // The caption is the name in capitals, so "Save" reads SAVE.
            Button button = Button(parent, name, name.ToUpperInvariant());
            // A null action, as for Copy and Paste, leaves the button without a listener.
            if (action != null)
            {
                button.onClick.AddListener(action);
            }

            return button;
        }

        /// <summary>
        /// Puts an InteractableButtonView on the button's own object, bound to that button.
        /// </summary>
        private static InteractableButtonView View(Button button) => Add<InteractableButtonView>(button.gameObject, (nameof(InteractableButtonView.Button), button));

        /// <summary>The object library: filter, view toggle, tiles and list (its previews), the refresh notice and the count.</summary>
        private static void ObjectLibrary(GameObject panel, EditorController editor)
        {
            (GameObject search, RectTransform tiles, RectTransform list) = (Panel(panel, "Search", 0, 440, 320, 60), Content(panel, "Tiles"), Content(panel, "List"));
            GameObject prefabs = Prefabs(panel);
            // Preview is called twice, so tiles and list each get their own template object under
            // the same prefabs holder.
            Add<EditorObjectLibraryManager>(panel, (nameof(EditorObjectLibraryManager.EditorController), editor), ("Scroll", Child(panel, "Scroll").AddComponent<ScrollRect>()),
                ("ObjectFilter", InputField(search, "ObjectFilter")), ("LibraryRefreshNotification", Notice(search, editor)),
                ("_tileIconPrefab", Preview(prefabs)), ("_listIconPrefab", Preview(prefabs)), ("_toggleViewButton", Button(search, "ObjectsView")),
                ("_listViewToggleIcon", Child(search, "ListIcon")), ("_tilesViewToggleIcon", Child(search, "TilesIcon")), ("_tilesContent", tiles), ("_listContent", list));
            // The library count, list type 1, reads the tiles content.
            Status(search, "LibraryObjects", tiles, 1);
        }

        /// <summary>The place of a panel's previews, below its search strip.</summary>
        private static RectTransform Content(GameObject panel, string name) => (RectTransform) Panel(panel, name, 0, 0, 320, 440).transform;

        private static LibraryRefreshNotification Notice(GameObject panel, EditorController editor)
        {
            Button button = Button(panel, "RefreshLibrary", "REFRESH_LIBRARY");
            // The notice is bound to root's EditorLibraryManager, and its button starts hidden.
            // Each library's search strip gets its own notice.
            var notice = Add<LibraryRefreshNotification>(button.gameObject, ("_editorLibraryManager", editor.GetComponent<EditorLibraryManager>()));
            button.onClick.AddListener(notice.RefreshLibrary);
            button.gameObject.SetActive(false);
            return notice;
        }

        /// <summary>A library object's preview: icon, name, the locked mark of a paid object.</summary>
        private static LibraryObjectPreview Preview(GameObject prefabs)
        {
            GameObject preview = Child(prefabs, "Object");
            var component = preview.AddComponent<LibraryObjectPreview>();
            (component.Icon, component.Text) = (Child(preview, "Icon").AddComponent<RawImage>(), (TextMeshProUGUI) Text(preview, "Name"));
            (component.LockedImage, component.IconCanvasGroup) = (Child(preview, "Locked").AddComponent<Image>(), preview.AddComponent<CanvasGroup>());
            // The lock mark starts hidden.
            component.LockedImage.gameObject.SetActive(false);
            return component;
        }

        /// <summary>The resource library: filter, refresh notice, view toggle, tiles and list, the notice of kinds without a template and the count.</summary>
        private static void ResourceLibrary(GameObject panel, EditorController editor)
        {
            (GameObject search, RectTransform tiles, RectTransform list) = (Panel(panel, "Search", 0, 440, 320, 60), Content(panel, "Tiles"), Content(panel, "List"));
            GameObject prefabs = Prefabs(panel);
            var scroll = Child(panel, "Scroll").AddComponent<ScrollRect>();
            // The missing-kinds notice is a child of the search strip and is given the scroll
            // view's transform.
            GameObject missing = Child(search, "Missing");
            Add<EditorResourceLibraryManager>(panel, ("EditorController", editor), ("Scroll", scroll), ("Filter", InputField(search, "ResourceFilter")),
                ("LibraryRefreshNotification", Notice(search, editor)),
                ("ResourcesMissing", Add<EditorUIResourcesMissing>(missing, ("ResourcesMissingMessage", (TextMeshProUGUI) Text(missing, "Message")), ("ScrollViewRect", scroll.transform))),
                ("_toggleViewButton", Button(search, "ResourcesView")), ("_listViewToggleIcon", Child(search, "ListIcon")), ("_tilesViewToggleIcon", Child(search, "TilesIcon")),
                ("_tilesContent", tiles), ("_listContent", list), ("_resourceIconPrefabTile", ResourcePreview(prefabs)), ("_resourceIconPrefabList", ResourcePreview(prefabs)));
            // The resource count, list type 2, also reads the tiles content.
            Status(search, "Resources", tiles, 2);
        }

        /// <summary>A resource's preview: image, name and kind.</summary>
        private static LibraryResourcePreview ResourcePreview(GameObject prefabs)
        {
            GameObject preview = Child(prefabs, "Resource");
            var component = preview.AddComponent<LibraryResourcePreview>();
            (component.Image, component.Text) = (Child(preview, "Image").AddComponent<Image>(), (TextMeshProUGUI) Text(preview, "Name"));
            // TypeImage is filled by name instead of being assigned like Image and Text.
            Set(component, "TypeImage", Child(preview, "Type").AddComponent<Image>());
            return component;
        }

        /// <summary>
        /// The inspector: the header (name, variable name, toggles), the transform's fields, the
        /// template of a component's wrapper with a field prefab per kind, its manager, the colour
        /// picker and the resource window.
        /// </summary>
        private static void Inspector(GameObject panel, EditorController editor)
        {
            GameObject header = Child(panel, "Header");
            (TMP_InputField name, TMP_InputField variable) = (InputField(header, "Name"), InputField(header, "VariableName"));
            var headerHandler = Add<InspectorHeaderHandler>(header, ("_nameInputField", name), ("_varNameInputField", variable),
                ("_iconImage", Child(header, "Icon").AddComponent<Image>()), ("_idText", Text(header, "Id")), ("_typeText", Text(header, "Type")),
                ("_activityToggle", Toggle(header, "Active")), ("_lockedToggle", Toggle(header, "Locked")), ("_selectableToggle", Toggle(header, "Selectable")),
                ("_enableInBlocklyEditorToggle", Toggle(header, "InLogic")), ("_copyVarNameButton", Button(header, "CopyVariableName")));
            // The edited string is discarded, because the handler's end-edit methods take no
            // argument.
            name.onEndEdit.AddListener(_ => headerHandler.OnNameEndEdit());
            variable.onEndEdit.AddListener(_ => headerHandler.OnVarNameEndEdit());
            GameObject transform = Child(panel, "Transform");
            Add<InspectorTransformHandler>(transform, ("_positionHandler", Vector3(transform, "Position")), ("_rotationHandler", Vector3(transform, "Rotation")),
                ("_scaleHandler", Vector3(transform, "Scale")));

            GameObject prefabs = Prefabs(panel);
            var wrapper = Child(panel, "Component").AddComponent<AttributeInspector>();
            // The wrapper is a template and stays inactive.
            wrapper.gameObject.SetActive(false);
            (wrapper.Header, wrapper.Body) = ((RectTransform) Child(wrapper.gameObject, "Header").transform, (RectTransform) Child(wrapper.gameObject, "Body").transform);
            wrapper.WrapperName = (TextMeshProUGUI) Text(wrapper.Header.gameObject, "ComponentName");
            // Text and text area share one prefab.
            wrapper.TextField = wrapper.TextAreaField = Field<TextPropertyField>(prefabs, f => f.InputField = OwnInputField(f.gameObject));
            wrapper.RangeField = Field<RangePropertyField>(prefabs, f => (f.InputField, f.Slider) = (OwnInputField(f.gameObject), Child(f.gameObject, "Slider").AddComponent<CustomSlider>()));
            wrapper.BoolField = Field<BoolPropertyField>(prefabs, f => f.Toggle = ToggleOn(f.gameObject));
            wrapper.ColorField = Field<ColorPropertyField>(prefabs, f =>
                (f.Button, f.RgbImage, f.AlphaSlider) = (f.gameObject.AddComponent<Button>(), Child(f.gameObject, "Rgb").AddComponent<Image>(), Slider(f.gameObject, "Alpha")));
            wrapper.EnumField = Field<EnumPropertyField>(prefabs, f => f.Dropdown = Dropdown<TMP_Dropdown>(f.gameObject, "Dropdown"));
            // An empty prefix names the axis inputs just X, Y and Z. The handler is fetched from
            // the field's object with GetComponent rather than added here.
            wrapper.Vector3Field = Field<Vector3PropertyField>(prefabs, f => f.InputHandler = Axes(f.GetComponent<Vector3InputHandler>(), "", "X", "Y", "Z"));
            wrapper.Vector2Field = Field<Vector2PropertyField>(prefabs, f => f.InputHandler = Axes(f.GetComponent<Vector2InputHandler>(), "", "X", "Y"));
            wrapper.ResourceField = Field<ResourcePropertyField>(prefabs, f =>
            {
                f.Button = f.gameObject.AddComponent<Button>();
                // The held resource's name comes before the property's name, as the field's caption.
                Set(f, "_text", Text(f.gameObject, "Resource"));
                // This runs after Field has set PropertyName, so the name can be moved after the
                // resource text.
                f.PropertyName.transform.SetAsLastSibling();
            });
            wrapper.ArrayField = Field<ArrayPropertyField>(prefabs, f =>
            {
                f.ArrayContainer = Child(f.gameObject, "Items").AddComponent<Selectable>();
                Set(f, "_itemsCountLabel", Text(f.gameObject, "Count"));
                // The array field gets the same wrapper it belongs to.
                Set(f, "_attributeInspector", wrapper);
                Set(f, "_plusButton", Button(f.gameObject, "Add", "+"));
                Button minus = Button(f.gameObject, "Remove", "-");
                minus.gameObject.AddComponent<ArrayMinusButton>();
                // The minus button starts hidden.
                minus.gameObject.SetActive(false);
                Set(f, "_minusButton", minus);
            });
            // The method button template lives among the prefabs, and the wrapper takes its
            // object.
            var method = Child(prefabs, "MethodButton").AddComponent<InspectorMethodButton>();
            (method.Button, method.Label) = (method.gameObject.AddComponent<Button>(), Text(method.gameObject, "Label"));
            wrapper.MethodButton = method.gameObject;
            Add<AttributeInspectorReferences>(Child(panel, "References"), ("_referenceSource", wrapper));
            // The properties manager gets the editor, and the wrapper template as its root.
            Add<EditorAttributeInspectorManager>(Child(panel, "Properties"), ("_editorController", editor), ("WrapperRoot", wrapper));

            GameObject picker = Child(panel, "ColorPicker");
            Add<ColorPickerWindow>(picker, (nameof(ColorPickerWindow.ColorPicker), Child(picker, "Picker").AddComponent<ColorPicker>()));
            ResourceWindow(Child(panel, "ResourceWindow"));
        }

        /// <summary>A field prefab of the kind: its root is named after the kind and holds the property's name.</summary>
        private static GameObject Field<T>(GameObject prefabs, Action<T> setup) where T : InspectorPropertyField
        {
            // The prefab's name drops the type's suffix, so TextPropertyField becomes TextField.
            var field = Child(prefabs, typeof(T).Name.Replace("PropertyField", "Field")).AddComponent<T>();
            field.PropertyName = (TextMeshProUGUI) Text(field.gameObject, "PropertyName");
            // PropertyName is set before setup, so a setup may use or move it.
            setup(field);
            return field.gameObject;
        }

        /// <summary>An input field on the element itself, so that a click on the element's name focuses it.</summary>
        private static TMP_InputField OwnInputField(GameObject gameObject)
        {
            var field = gameObject.AddComponent<TMP_InputField>();
            // The field shows its text on a child named Text.
            field.textComponent = Text(gameObject, "Text");
            return field;
        }

        private static InspectorToggleButton Toggle(GameObject parent, string name) => ToggleOn(Child(parent, name));

        /// <summary>A three-state toggle on a button, with its checkmark and mixed-state marks.</summary>
        private static InspectorToggleButton ToggleOn(GameObject gameObject)
        {
            gameObject.AddComponent<Button>();
            // A blank 8 by 8 sprite serves both the checkmark and the mixed mark.
            var sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
            GameObject checkmark = Child(gameObject, "Checkmark"), undefined = Child(gameObject, "Mixed");
            (checkmark.AddComponent<Image>().sprite, undefined.AddComponent<Image>().sprite) = (sprite, sprite);
            return Add<InspectorToggleButton>(gameObject, ("_checkmark", checkmark), ("_undefined", undefined));
        }

        /// <summary>
        /// With the name as prefix, Position gets inputs named Position X, Position Y and Position
        /// Z.
        /// </summary>
        private static Vector3InputHandler Vector3(GameObject parent, string name) =>
            Axes(Child(parent, name).AddComponent<Vector3InputHandler>(), name + " ", "X", "Y", "Z");

        /// <summary>Gives the handler an input per axis, named by the prefix and the axis ("Position X").</summary>
        private static T Axes<T>(T handler, string prefix, params string[] axes) where T : Component
        {
            foreach (string axis in axes)
            {
                var input = Child(handler.gameObject, prefix + axis).AddComponent<VectorComponentInputField>();
                input.InputField = OwnInputField(input.gameObject);
                // The field name comes from the axis in lower case, so X fills _xInputField.
                Set(handler, $"_{axis.ToLowerInvariant()}InputField", input);
            }

            return handler;
        }

        /// <summary>The resource window: filter, view toggle, tiles and list with an inactive item each, the not-found message.</summary>
        private static void ResourceWindow(GameObject window)
        {
            // Both views take the same 320 by 440 rect at the window's lower left.
            RectTransform tiles = Content(window, "Tiles"), list = Content(window, "List");
            Add<ResourceWindow>(window, ("Scroll", Child(window, "Scroll").AddComponent<ScrollRect>()), ("filterInputField", InputField(window, "Filter")),
                ("ResourcesNotFoundMessage", Text(window, "NotFound", "RESOURCES_NOT_FOUND").gameObject),
                ("LibraryRefreshNotification", Child(window, "Refresh").AddComponent<LibraryRefreshNotification>()),
                ("_toggleViewButton", Button(window, "View")), ("_listViewModeIcon", Child(window, "ListIcon")), ("_tileViewModeIcon", Child(window, "TilesIcon")),
                ("_tileContent", tiles), ("_listContent", list), ("_tileViewResourceItem", ResourceItem(tiles)), ("_listViewResourceItem", ResourceItem(list)));
            // Close hides the window through its ResourceWindow component.
            Button(window, "Close", "CLOSE").onClick.AddListener(window.GetComponent<ResourceWindow>().HideWindow);
        }

        private static ResourceToggleButton ResourceItem(RectTransform content)
        {
            GameObject item = Child(content.gameObject, "Resource");
            var button = item.AddComponent<ResourceToggleButton>();
            (button.Text, button.Image, button.Toggle) = ((TextMeshProUGUI) Text(item, "Name"), Child(item, "Icon").AddComponent<Image>(), item.AddComponent<Toggle>());
            // Each view's item template starts inactive inside its own content.
            item.SetActive(false);
            return button;
        }

        /// <summary>The web page panel's sign-in prompt (a prefab): the site's address, user, password, Continue and Cancel.</summary>
        private static CefAuthPanel SignInPanel(GameObject window)
        {
            // The sign-in panel is built under the window's prefabs holder. It uses the legacy
            // Text and InputField instead of the TextMeshPro fields used elsewhere.
            GameObject panel = Child(Prefabs(window), "SignIn");
            UnityEngine.UI.InputField Legacy(string name) => Child(panel, name).AddComponent<UnityEngine.UI.InputField>();
            // Legacy gives user and password their input fields. The cancel button's object is
            // named SignInCancel, apart from the window's Close.
            return Add<CefAuthPanel>(panel, ("_urlField", Child(panel, "Site").AddComponent<Text>()), ("_usernameField", Legacy("User")), ("_passwordField", Legacy("Password")),
                ("_continueButton", Button(panel, "Continue", "CONTINUE")), ("_cancelButton", Button(panel, "SignInCancel", "CANCEL")));
        }
    }
}
