using System;
using System.IO;
using System.Reflection;
using Evvavo;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.Desktop;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Tools;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace PlatformTests
{
    /// <summary>
    /// The desktop editor's objects as the editor scene sets them up, over a project that the
    /// start opens in edit mode: Floor (id 1) and Table (2) at the root, Cup (3) under Table, above
    /// a ground of the scene template. Cup sits 1 above Table's centre.
    /// </summary>
    public sealed class EditorScene
    {
        public const string TileType = "Varwin.Types.SMEnvPathTile01_9dc5ac5a13264bbc85adbdbf74535d2f.SMEnvPathTile01";

        public EditorController Controller;
        public EditorCameraController CameraController;
        public string ProjectFile;
        public GameObject PaidWindow;
        public DesktopPopup PopupPrefab;

        public ObjectController this[int id] => GameStateData.GetObjectControllerInSceneById(id);

        public static EditorScene Open()
        {
            Scenes.Reset(GameMode.Edit);
            ProjectData.OnSceneCleared();
            EditorSpawnManager.IsSpawnBlocked = false;
            var project = new ProjectStructure { ProjectId = 1 };
            project.Objects.Add(new PrefabObject { Id = 1, Name = new I18n { en = "Tile" }, Type = TileType });
            project.Objects.Add(new PrefabObject { Id = 2, Name = new I18n { en = "Paid tile" }, Type = TileType, Paid = true });
            var scene = new Scene { Id = 1, Name = "Editor scene" };
            scene.SceneObjects.Add(new SceneObjectDto { InstanceId = 1, Name = "Floor", ObjectId = 1, Index = 0 });
            scene.SceneObjects.Add(new SceneObjectDto { InstanceId = 2, Name = "Table", ObjectId = 1, Index = 1 });
            scene.SceneObjects.Add(new SceneObjectDto { InstanceId = 3, Name = "Cup", ObjectId = 1, ParentId = 2, Index = 0 });
            scene.SceneObjects[1].Transform.PositionDT.x = 3;
            scene.SceneObjects[2].Transform.PositionDT.y = 1;
            project.Scenes.Add(scene);

            var editor = new EditorScene { ProjectFile = Path.Combine(Path.GetTempPath(), $"editor-{Guid.NewGuid():N}.json") };
            File.WriteAllText(editor.ProjectFile, JsonConvert.SerializeObject(project));
            Evvavo.Client.Program.LoadProject(editor.ProjectFile, 0, GameMode.Edit);
            ProjectData.ObjectsAreChanged = false;
            editor.Build();
            PlayerLoopRunner.Step();
            return editor;
        }

        private void Build()
        {
            var ground = new GameObject("Ground", typeof(BoxCollider));
            ground.GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            ground.transform.position = new Vector3(0, -0.5f, 0);
            new GameObject("Events", typeof(EvvavoEditorEvents));
            new GameObject("Fade", typeof(UIFadeInOutController));

            var root = new GameObject("DesktopEditor");
            root.SetActive(false);
            Controller = root.AddComponent<EditorController>();
            foreach (Type type in new[] { typeof(EditorUIConnectionsManager), typeof(EditorHighlightManager), typeof(EditorProjectionToolManager), typeof(EditorObjectsManager) })
            {
                root.AddComponent(type);
            }

            var cursors = root.GetComponent<CursorChanger>();
            foreach (FieldInfo field in typeof(CursorChanger).GetFields())
            {
                if (field.FieldType == typeof(CursorData))
                {
                    field.SetValue(cursors, new CursorData());
                }
            }

            var ui = root.GetComponent<EditorUIManager>();
            ui.DesktopEditorUI = Child(root, "EditorUI");
            ui.VrCanvas = Child(root, "VrCanvas");
            ui.EditorInputManager = root.GetComponent<EditorInputManager>();

            GameObject toolbar = Child(root, "Toolbar");
            var space = Child(toolbar, "Space").AddComponent<ToolsSpaceGroup>();
            space.LocalButton = Child(space.gameObject, "Local", typeof(Button));
            space.WorldButton = Child(space.gameObject, "World", typeof(Button));
            var pivot = Child(toolbar, "Pivot").AddComponent<ToolsPivotGroup>();
            pivot.PivotButton = Child(pivot.gameObject, "Pivot");
            pivot.CenterButton = Child(pivot.gameObject, "Center");
            Set(root.GetComponent<EditorUIConnectionsManager>(), "_toolsSpaceGroup", space);
            Set(root.GetComponent<EditorUIConnectionsManager>(), "_toolsPivotGroup", pivot);

            var spawnManager = root.GetComponent<EditorSpawnManager>();
            spawnManager.ObjectPlacer = Child(root, "Placer").AddComponent<ObjectPlacing>();
            spawnManager.ObjectPlacer.Controller = Controller;
            spawnManager.SpawnPaidObjectWindow = PaidWindow = Child(root, "SpawnPaidWindow");
            PaidWindow.SetActive(false);
            var spawnPoint = new GameObject("SpawnPoint", typeof(BoxCollider), typeof(MeshRenderer), typeof(ObjectSpawnPointOverride));
            Set(spawnPoint.GetComponent<ObjectSpawnPointOverride>(), "_viewRoot", spawnPoint.GetComponent<MeshRenderer>());
            spawnPoint.transform.position = new Vector3(0, -1000, 0);
            spawnManager.SpawnPointPrefab = spawnPoint;

            var log = new GameObject("LogConsole", typeof(RectTransform)).AddComponent<LogConsole>();
            Set(log, "leftSidebar", Child(root, "Left", typeof(RectTransform)).transform);
            Set(log, "rightSidebar", Child(root, "Right", typeof(RectTransform)).transform);
            Set(log, "textToShow", Child(root, "Text", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
            Set(log, "backgroundImage", Child(root, "Background", typeof(Image)).GetComponent<Image>());
            Controller.LogConsole = log;

            var cameraObject = new GameObject("EditorCamera", typeof(Camera));
            cameraObject.SetActive(false);
            CameraController = cameraObject.AddComponent<EditorCameraController>();
            CameraController.Camera = cameraObject.GetComponent<Camera>();
            Set(CameraController, "_focusOnObjectTool", ScriptableObject.CreateInstance<FocusOnObjectTool>());
            Set(CameraController, "_magnifierTool", ScriptableObject.CreateInstance<MagnifierTool>());
            Set(CameraController, "_handTool", ScriptableObject.CreateInstance<HandTool>());
            Set(CameraController, "_rotateTool", ScriptableObject.CreateInstance<RotateTool>());
            Set(CameraController, "_moveTool", ScriptableObject.CreateInstance<MoveTool>());
            Set(CameraController, "_editorController", Controller);

            var popups = new GameObject("Popups").AddComponent<DesktopPopupManager>();
            PopupPrefab = Child(root, "Popup").AddComponent<DesktopPopup>();
            PopupPrefab.Title = Child(PopupPrefab.gameObject, "Title", typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            PopupPrefab.Description = Child(PopupPrefab.gameObject, "Description", typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            PopupPrefab.OkButton = Child(PopupPrefab.gameObject, "Ok", typeof(Button)).GetComponent<Button>();
            PopupPrefab.OkButtonText = Child(PopupPrefab.OkButton.gameObject, "Text", typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            PopupPrefab.SecondButton = Child(PopupPrefab.gameObject, "Second", typeof(Button)).GetComponent<Button>();
            PopupPrefab.SecondButtonText = Child(PopupPrefab.SecondButton.gameObject, "Text", typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            PopupPrefab.CancelButton = Child(PopupPrefab.gameObject, "Cancel", typeof(Button)).GetComponent<Button>();
            PopupPrefab.CancelButtonText = Child(PopupPrefab.CancelButton.gameObject, "Text", typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            popups.DesktopPopupThreeButtonsPrefab = popups.DesktopPopupTwoButtonsPrefab = PopupPrefab.gameObject;

            root.SetActive(true);
            cameraObject.SetActive(true);
        }

        private static GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var child = new GameObject(name, components);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
