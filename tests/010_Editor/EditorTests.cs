using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evvavo;
using Evvavo.Data.ServerData;
using Evvavo.Desktop;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Commands;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public class EditorTests
    {
        private static List<ObjectController> List(params ObjectController[] objects) => objects.ToList();

        private static int[] Ids(EditorController controller) => controller.SelectedObjects.Select(x => x.Id).OrderBy(x => x).ToArray();

        [Fact]
        public void DeletedSelectionComesBackWithItsChildOnUndo()
        {
            EditorScene editor = EditorScene.Open();
            editor.Controller.SelectObjects(List(editor[2]));
            Assert.Equal(new[] { 2 }, Ids(editor.Controller));

            editor.Controller.DeleteSelectedObject();
            Assert.Null(editor[2]);
            Assert.Null(editor[3]);
            Assert.Empty(editor.Controller.SelectedObjects ?? new List<ObjectController>());
            Assert.True(ProjectData.ObjectsAreChanged);

            // The deselect that the delete records, then the delete itself.
            editor.Controller.Undo();
            editor.Controller.Undo();
            PlayerLoopRunner.Step();
            Assert.Same(editor[2], editor[3].Parent);
            Assert.Equal(new Vector3(3, 0, 0), editor[2].gameObject.transform.position);
            Assert.Contains(editor[2], editor.Controller.SelectedObjects);
        }

        [Fact]
        public void PasteAndDuplicateGiveNewIdsKeepParentsAndSelectTheCopies()
        {
            EditorScene editor = EditorScene.Open();
            editor.Controller.SelectObjects(List(editor[2]));
            editor.Controller.CopyObject();

            editor.Controller.PasteObject();
            Assert.Equal(new[] { 5, 6 }, Ids(editor.Controller));
            Assert.Same(editor[5], editor[6].Parent);
            Assert.Null(editor[5].Parent);
            Assert.Equal(2, editor[5].Index);
            Assert.Equal("Table_1", editor[5].VariableName);

            editor.Controller.PasteObject();
            Assert.Equal(new[] { 8, 9 }, Ids(editor.Controller));
            Assert.Same(editor[8], editor[9].Parent);
            Assert.Equal(3, editor[8].Index);

            editor.Controller.SelectObjects(List(editor[3]));
            editor.Controller.DuplicateObject();
            PlayerLoopRunner.Step();
            Assert.Equal(new[] { 11 }, Ids(editor.Controller));
            Assert.Same(editor[2], editor[11].Parent);
        }

        [Fact]
        public void PasteIntoAnEmptySceneStartsAtIndexZero()
        {
            EditorScene editor = EditorScene.Open();
            editor.Controller.SelectObjects(List(editor[1]));
            editor.Controller.CopyObject();
            ObjectControllerUtils.DeleteObjects(GameStateData.GetRootObjectsScene());
            editor.Controller.SelectObjects(null);

            editor.Controller.PasteObject();
            Assert.Equal(0, editor.Controller.SelectedObjects.Single().Index);
        }

        [Fact]
        public void RenameAndVariableNameUndoSkipAMissingObject()
        {
            EditorScene editor = EditorScene.Open();
            new RenameObjectCommand(List(editor[1], editor[2]), "Box").Execute();
            new ChangeVarNameObjectCommand(editor[2], "box").Execute();
            Assert.Equal("Box", editor[2].Name);
            Assert.Equal("box", editor[2].VariableName);

            editor[1].Delete();
            editor.Controller.Undo();
            editor.Controller.Undo();
            Assert.Equal("Table", editor[2].Name);
            Assert.Equal("Table", editor[2].VariableName);
        }

        [Fact]
        public void GizmoDragIsOneUndoStep()
        {
            EditorScene editor = EditorScene.Open();
            Transform table = editor[2].gameObject.transform;
            editor.Controller.SelectObjects(List(editor[2]));

            editor.Controller.GizmoManager.OnModifyStart();
            for (int i = 0; i < 3; i++)
            {
                table.position += Vector3.up;
                PlayerLoopRunner.Step();
            }

            editor.Controller.GizmoManager.OnModifyFinish();
            editor.Controller.Undo();
            Assert.Equal(new Vector3(3, 0, 0), table.position);
            Assert.True(CommandsManager.CanRedo());

            editor.Controller.Redo();
            Assert.Equal(new Vector3(3, 3, 0), table.position);

            // A new command drops what was undone.
            editor.Controller.Undo();
            new SetObjectActivityCommand(List(editor[1]), false).Execute();
            Assert.False(CommandsManager.CanRedo());
        }

        [Fact]
        public void SaveWritesTheSceneToTheProjectFileOnlyWhenChanged()
        {
            EditorScene editor = EditorScene.Open();
            editor.Controller.SelectObjects(List(editor[2]));
            var moved = editor[2].ToLocalTransformDT();
            moved.PositionDT.z = 4;
            editor.Controller.ChangeObjectTransform(List(editor[2]).Select(x => x.ToLocalTransformDT()).ToList(), new[] { moved }.ToList());

            editor.Controller.Save();
            Assert.False(ProjectData.ObjectsAreChanged);
            var saved = JsonConvert.DeserializeObject<ProjectStructure>(File.ReadAllText(editor.ProjectFile));
            SceneObjectDto table = saved.Scenes[0].SceneObjects.Single(x => x.InstanceId == 2);
            Assert.Equal(4, table.Transform.PositionDT.z);
            Assert.Equal(2, saved.Scenes[0].SceneObjects.Single(x => x.InstanceId == 3).ParentId);

            File.Delete(editor.ProjectFile);
            editor.Controller.Save();
            Assert.False(File.Exists(editor.ProjectFile));
        }

        [Fact]
        public void HotkeysReachTheirActions()
        {
            EditorScene editor = EditorScene.Open();
            Press(KeyCode.E);
            Assert.Equal(EditorTool.Rotate, editor.Controller.CurrentTool);

            Input.SetKey(KeyCode.LeftControl, true);
            Press(KeyCode.A);
            Input.SetKey(KeyCode.LeftControl, false);
            Assert.Equal(new[] { 1, 2, 3 }, Ids(editor.Controller));

            Press(KeyCode.Delete);
            Assert.Empty(GameStateData.GetObjectsInScene());
        }

        private static void Press(KeyCode key)
        {
            Input.SetKey(key, true);
            PlayerLoopRunner.Step();
            Input.SetKey(key, false);
        }

        [Fact]
        public void PlacedObjectRestsOnTheSurfaceFacingTheCameraAndUndoRemovesIt()
        {
            EditorScene editor = EditorScene.Open();
            Transform camera = editor.CameraController.Camera.transform;
            camera.SetPositionAndRotation(new Vector3(3, 6, 2), Quaternion.Euler(45, 0, 0));
            Input.SetMousePosition(new Vector3(Screen.width * 0.75f, Screen.height * 0.5f));
            Assert.False(editor.Controller.CanSpawnObject(ProjectData.ProjectStructure.Objects[1]));
            Assert.True(editor.PaidWindow.activeSelf);

            editor.Controller.SpawnNewObject(ProjectData.ProjectStructure.Objects[0]);
            Input.SetMouseButton(0, true);
            PlayerLoopRunner.Step();
            Input.SetMouseButton(0, false);
            PlayerLoopRunner.Step();
            PlayerLoopRunner.Step();

            ObjectController placed = editor.Controller.SelectedObjects.Single();
            Transform transform = placed.gameObject.transform;
            Assert.Null(transform.parent);
            Assert.Equal(0.5f, transform.position.y, 3);
            Assert.Equal(8f, transform.position.z, 3);
            Assert.True(transform.position.x > 3);
            Assert.Equal(180f, transform.eulerAngles.y, 3);

            // The selection of the placed object, then its spawn.
            editor.Controller.Undo();
            editor.Controller.Undo();
            Assert.False(placed);
        }

        [Fact]
        public void ModeSwitchWithUnsavedChangesSavesThroughThePopup()
        {
            EditorScene editor = EditorScene.Open();
            new RenameObjectCommand(List(editor[1]), "Ground plate").Execute();

            editor.Controller.SetDesktopPlayerMode();
            Assert.Equal(GameMode.Edit, ProjectData.GameMode);
            DesktopPopup popup = UnityEngine.Object.FindObjectsOfType<DesktopPopup>().Single(x => x != editor.PopupPrefab);
            popup.OkButton.onClick.Invoke();

            Assert.Equal(GameMode.Play, ProjectData.GameMode);
            Assert.False(ProjectData.ObjectsAreChanged);
            Assert.Contains("Ground plate", File.ReadAllText(editor.ProjectFile));
            Assert.False(editor.Controller.InputManager.enabled);

            // Back in the editor the scene is loaded again as saved, and selection still works.
            editor.Controller.SetDesktopEditorMode();
            PlayerLoopRunner.Step();
            Assert.Equal(GameMode.Edit, ProjectData.GameMode);
            Assert.Equal("Ground plate", editor[1].Name);
            editor.Controller.SelectObjects(List(editor[1]));
            Assert.Equal(new[] { 1 }, Ids(editor.Controller));
        }

        [Fact]
        public void ClickSelectsUnderThePointerCtrlAddsAndTheRightButtonHoldsTheEyeTool()
        {
            EditorScene editor = EditorScene.Open();
            editor.CameraController.Camera.transform.SetPositionAndRotation(new Vector3(0, 0, -5), Quaternion.identity);
            Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f));
            Click(0);
            Assert.Equal(new[] { 1 }, Ids(editor.Controller));

            // Table at (3, 0, 0) seen from (0, 0, -5): 0.6 / (tan 30° · 16/9) right of the centre.
            Input.SetMousePosition(new Vector3(Screen.width * (1 + 0.6f / (0.57735f * 16 / 9f)) / 2, Screen.height / 2f));
            Input.SetKey(KeyCode.LeftControl, true);
            Click(0);
            Input.SetKey(KeyCode.LeftControl, false);
            Assert.Equal(new[] { 1, 2 }, Ids(editor.Controller));

            Input.SetMouseButton(1, true);
            PlayerLoopRunner.Step();
            Assert.Equal(EditorTool.Eye, editor.Controller.CurrentTool);
            Input.SetMouseButton(1, false);
            PlayerLoopRunner.Step();
            Assert.Equal(EditorTool.Move, editor.Controller.CurrentTool);
        }

        private static void Click(int button)
        {
            Input.SetMouseButton(button, true);
            PlayerLoopRunner.Step();
            Input.SetMouseButton(button, false);
            PlayerLoopRunner.Step();
        }

        [Fact]
        public void FocusFramesTheSelection()
        {
            EditorScene editor = EditorScene.Open();
            Transform camera = editor.CameraController.Camera.transform;
            camera.SetPositionAndRotation(new Vector3(3, 0, -10), Quaternion.identity);
            editor.Controller.SelectObjects(List(editor[2]));

            editor.CameraController.FocusOnObjects();
            PlayerLoopRunner.Run(1f);

            // Table and Cup span 2 high around (3, 0.5, 0), which fills a 60° view from
            // 2 / (2 tan 30°), plus the near plane and the margin.
            Assert.Equal(1.732f + 0.3f + 0.1f, Vector3.Distance(new Vector3(3, 0.5f, 0), camera.position), 1);
        }

        [Fact]
        public void WindowTitleShowsTheSceneAndTheUnsavedMark()
        {
            EditorScene editor = EditorScene.Open();
            new GameObject("World").AddComponent<WorldDescriptor>().Name = "Park";
            new GameObject("Title").AddComponent<ApplicationTitleWatcher>();
            PlayerLoopRunner.Step();
            Assert.NotEqual(IntPtr.Zero, WinAPIBind.FindWindow(null, "Evvavo Desktop Editor Park"));

            new SetObjectActivityCommand(List(editor[1]), false).Execute();
            PlayerLoopRunner.Step();
            Assert.NotEqual(IntPtr.Zero, WinAPIBind.FindWindow(null, "Evvavo Desktop Editor Park*"));
        }
    }
}
