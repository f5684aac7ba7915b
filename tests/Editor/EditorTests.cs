/*
 * Drives the desktop editor end to end: Client.Type sends typed input lines in order, and the
 * results are read back from the "show" dump through Line or straight from the live controllers.
 * Most tests open EditorScene's three-object scene, where the Cup is the Table's child, and cover
 * selection, undo and redo, the clipboard, tools, saving, mode switches, the camera, the title and
 * transliteration. Object(id) reaches parenting, names and flags that the dump does not show. The
 * play-mode test starts from Scenes.ExampleProject instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Evvavo;
using Evvavo.Core;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Commands;
using UnidecodeSharpFork;
using UnityEngine;
using Xunit;
using static PlatformTests.EditorScene;

namespace PlatformTests
{
    public class EditorTests
    {
        /// <summary>
        /// Looks the controller up again on every call instead of holding it, so assertions see
        /// objects spawned, deleted or restored since; the tests expect null for an id that is no
        /// longer in the scene.
        /// </summary>
        private static ObjectController Object(int id) => GameStateData.GetObjectControllerInSceneById(id);

        [Fact]
        public void ClickSelectsCtrlClickAddsCtrlASelectsAllAndAnEmptySpotDeselects()
        {
            Open();
            Client.Type("click " + Table);
            Assert.Equal("selection 1", Line("selection"));

            // Moves the pointer to the Chair, then presses Mouse0 with LeftControl held; the added
            // object is listed first, so the line reads 3 before 1.
            Client.Type("mouse " + Chair, "key LeftControl Mouse0");
            Assert.Equal("selection 3 1", Line("selection"));

            Client.Type("key LeftControl A");
            // Select-all also takes the child Cup (2), in the order 1 3 2.
            Assert.Equal("selection 1 3 2", Line("selection"));

            // A click where no object lies clears the selection and leaves the bare word.
            Client.Type("click " + Nothing);
            Assert.Equal("selection", Line("selection"));
        }

        [Fact]
        public void DeleteIsUndoneAndRedoneWithTheKeys()
        {
            Open();
            // Deleting the Table also removes its child Cup, and the asterisk in the title marks
            // the unsaved change.
            Client.Type("click " + Table, "key Delete");
            Assert.Null(Line("1 Table"));
            Assert.Null(Line("2 Cup"));
            Assert.Equal("title Evvavo Desktop Editor Editor scene*", Line("title"));

            // The delete, then the deselect it records; the object comes back selected, with no
            // command of its own, so both can be redone.
            Client.Type("key LeftControl Z", "key LeftControl Z");
            // The Cup is back at world (0, 1, 5), which is the Table's z of 5 plus its own local y
            // of 1, so the parent link must be restored as well.
            Assert.Equal("2 Cup (0, 1, 5) active", Line("2 Cup"));
            Assert.Same(Object(1), Object(2).Parent);
            Assert.Equal("selection 1", Line("selection"));

            Client.Type("key LeftControl Y", "key LeftControl Y");
            // Two redos give back the delete and its deselect: the Table is gone and nothing is
            // selected.
            Assert.Null(Line("1 Table"));
            Assert.Equal("selection", Line("selection"));

            // Undone (the objects come back selected) and redone: one undo undoes the redone delete.
            Client.Type("key LeftControl Z", "key LeftControl Y", "key LeftControl Z");
            Assert.Equal("1 Table (0, 0, 5) active", Line("1 Table"));
        }

        [Fact]
        public void PasteAndDuplicateSelectOnlyTheCopies()
        {
            Open();
            // Copying and pasting the Table brings its child along; the copies get ids 5 and 6 and
            // keep the parent link.
            Client.Type("click " + Table, "key LeftControl C", "key LeftControl V");
            Assert.Equal("selection 5 6", Line("selection"));
            Assert.Same(Object(5), Object(6).Parent);
            // The copy keeps the name "Table" and is told apart only by Index 2.
            Assert.Equal(("Table", 2), (Object(5).Name, Object(5).Index));

            // Duplicate acts on the current selection, which is the pasted pair, and selects only
            // the new copies 8 and 9.
            Client.Type("key LeftControl D");
            Assert.Equal("selection 8 9", Line("selection"));
            Assert.Same(Object(8), Object(9).Parent);
        }

        [Fact]
        public void TheLogLineShowsTheMessageKeyWithNoTextsLoaded()
        {
            Open();
            Client.Type("click " + Table, "key LeftControl C");
            // With no texts loaded, the log line shows the bare message key instead of a
            // translated text.
            Assert.Contains("text Message \"OBJECT_WAS_COPIED\"", Client.Type("show"));
        }

        [Fact]
        public void AClickOnAFieldWhoseEditEndedEditsItAgain()
        {
            Open();
            // Return ends the first edit; a second click focuses the field again and appends "s"
            // to the kept text, giving "Sledges".
            Client.Type("click ObjectFilter", "type Sledge", "key Return", "click ObjectFilter", "type s");
            Assert.Equal("field ObjectFilter \"Sledges\" focused", Line("field ObjectFilter"));
        }

        [Fact]
        public void PasteIntoAnEmptySceneStartsAtIndexZero()
        {
            Open();
            // Selecting everything and deleting it empties the scene before the paste, so the
            // single pasted Chair is numbered from 0.
            Client.Type("click " + Chair, "key LeftControl C", "key LeftControl A", "key Delete", "key LeftControl V");

            Assert.Equal(0, EditorController.Instance.SelectedObjects.Single().Index);
        }

        [Fact]
        public void RenameAndVariableNameUndoSkipAMissingObject()
        {
            Open();
            // These commands are run directly instead of by keys, yet the Ctrl+Z presses below
            // still undo them, so Execute has to put them into the undo history.
            new RenameObjectCommand(new List<ObjectController> { Object(3), Object(1) }, "Box").Execute();
            new ChangeVarNameObjectCommand(Object(1), "box").Execute();
            Assert.Equal(("Box", "box"), (Object(1).Name, Object(1).VariableName));

            // Deleting the Chair outside the command history leaves the rename's undo holding a
            // missing object; the undo must skip it and still restore the Table.
            Object(3).Delete();
            // The first undo reverts the variable name and the second reverts the rename of both
            // objects.
            Client.Type("key LeftControl Z", "key LeftControl Z");
            Assert.Equal(("Table", "Table"), (Object(1).Name, Object(1).VariableName));
        }

        [Fact]
        public void SaveWritesTheChangedSceneToTheProjectFile()
        {
            string file = Open();
            // The five backspaces erase "Chair" before "Stool" is typed, and Return commits the
            // rename.
            Client.Type("click " + Chair, "click Name", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "type Stool", "key Return");
            Assert.Equal("title Evvavo Desktop Editor Editor scene*", Line("title"));

            // Saving writes the file and drops the asterisk from the title.
            Client.Type("key LeftControl S");
            Assert.Equal("title Evvavo Desktop Editor Editor scene", Line("title"));
            Assert.Contains("\"Name\": \"Stool\"", File.ReadAllText(file));

            // Nothing changed since: nothing is written.
            File.Delete(file);
            Client.Type("key LeftControl S");
            // The file was deleted before this second save, so its absence shows that a save with
            // no changes writes nothing.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void ToolsPivotAndSpaceSwitchByKeysAndButtons()
        {
            Open();
            // E picks the rotate tool, and Z and X switch pivot and space; the two buttons then
            // read Center and World.
            Client.Type("key E", "key Z", "key X");
            Assert.Equal(EditorTool.Rotate, EditorController.Instance.CurrentTool);
            Assert.Equal("button Center \"\"", Line("button Center"));
            Assert.Equal("button World \"\"", Line("button World"));

            // The scale tool has no space of its own.
            Client.Type("click Scale", "click Center");
            Assert.Equal(EditorTool.Scale, EditorController.Instance.CurrentTool);
            // Clicking Center switches the pivot back to Pivot, and the space button goes disabled
            // under the scale tool.
            Assert.Equal("button Pivot \"\"", Line("button Pivot"));
            Assert.Equal("button World \"\" disabled", Line("button World"));
        }

        [Fact]
        public void TheGizmoMovesTheSelectionAsOneUndoStep()
        {
            Open();
            // Presses on the Table and drags right in two moves (960 to 1000 to 1060), then
            // releases; the Cup follows its parent.
            Client.Type("click " + Table, "down", "mouse 1000 540", "mouse 1060 540", "up");
            Assert.Equal("1 Table (0.53, 0, 5) active", Line("1 Table"));
            Assert.Equal("2 Cup (0.53, 1, 5) active", Line("2 Cup"));
            Assert.Equal("selection 1", Line("selection"));

            // A single undo takes back the whole drag, and the drag is then left for redo.
            Client.Type("key LeftControl Z");
            Assert.Equal("1 Table (0, 0, 5) active", Line("1 Table"));
            Assert.True(CommandsManager.CanRedo());
        }

        [Fact]
        public void RotateAndScaleDragsTurnAndScaleTheSelectionAboutThePivotEachAsOneUndoStep()
        {
            Open();
            Transform table = Object(1).gameObject.transform;
            // E picks rotate; the pointer still rests on the Table, and an 80-pixel drag to 1040
            // leaves the yaw at 320 (minus 40 degrees), which the inspector field shows too.
            Client.Type("click " + Table, "key E", "down", "mouse 1040 540", "up");
            Assert.Equal(320, table.eulerAngles.y, 1);
            Assert.Equal("field Rotation Y \"320\"", Line("field Rotation Y"));

            // R picks scale; a 200-pixel drag from 1040 to 1240 doubles the Table's scale, so the
            // Cup's local y of 1 now sits at world y 2.
            Client.Type("key R", "down", "mouse 1240 540", "up");
            Assert.Equal(2, table.localScale.x, 3);
            Assert.Equal("2 Cup (0, 2, 5) active", Line("2 Cup"));

            // One undo reverts only the scale; the rotation stays at 320, so each drag is its own
            // undo step.
            Client.Type("key LeftControl Z");
            Assert.Equal(1, table.localScale.x, 3);
            Assert.Equal(320, table.eulerAngles.y, 1);
        }

        [Fact]
        public void SwitchingToPlayWithUnsavedChangesSavesThroughThePopup()
        {
            string file = Open();
            // With an unsaved delete, Play stays in edit mode and shows the save popup instead of
            // switching.
            Client.Type("click " + Chair, "key Delete", "click Play");
            Assert.Equal(GameMode.Edit, ProjectData.GameMode);
            Assert.Equal("text Description \"SET_MODE_SAVE_POPUP_MESSAGE\"", Line("text Description"));
            Assert.Equal("button Second \"RESET_CHANGES\"", Line("button Second"));

            // Ok saves first and then switches to play, so the file no longer holds the Chair and
            // the editor screen is gone.
            Client.Type("click Ok");
            Assert.Equal(GameMode.Play, ProjectData.GameMode);
            Assert.DoesNotContain("Chair", File.ReadAllText(file));
            Assert.Null(Line("screen Editor"));
        }

        [Fact]
        public void PlayStartsTheScenesLogicAndPlayerAndEditModeEndsThem()
        {
            Client.Start(Scenes.ExampleProject, "--scene", "51", "--mode", "edit");
            Client.Type("click Play");
            // Half a second of play lets the scene's logic move Mercury from its start at (3, 0,
            // 0) and places the player at the origin.
            PlayerLoopRunner.Run(0.5f);
            Assert.NotEqual("5 Mercury (3, 0, 0) active", Line("5 Mercury"));
            Assert.Equal("2 Player (0, 0, 0) active", Line("2 Player"));

            Client.Type("key Escape", "click Editor");
            // Escape opens the escape menu and Editor returns to edit mode; after one frame the
            // player, the scene logic and the menu are all gone.
            PlayerLoopRunner.Step();
            Assert.Null(Line("2 Player"));
            Assert.False(UnityEngine.Object.FindObjectOfType<Varwin.SceneLogic>());
            Assert.Null(Line("screen EscapeMenu"));
            Assert.Equal("screen Editor", Line("screen Editor"));

            Client.Type("click Play");
            // Playing again must leave exactly one scene logic object, not one from each run.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<Varwin.SceneLogic>());
        }

        [Fact]
        public void TheCameraTurnsWithTheRightButtonAndFramesTheSelection()
        {
            Open();
            Transform camera = CameraManager.DesktopEditorCamera.transform;
            // A right-button drag of 100 pixels turns the camera to a yaw of 20 and does not
            // change the tool.
            Client.Type("mouse " + Table, "down right", "mouse 1060 540", "up right");
            Assert.Equal(20, camera.eulerAngles.y, 1);
            Assert.Equal(EditorTool.Move, EditorController.Instance.CurrentTool);

            Client.Type("key LeftControl A", "key F");
            // F frames the whole selection; one second lets the camera's move finish before its
            // distance is checked.
            PlayerLoopRunner.Run(1f);
            // The selection's bounds are centred at (1, 0.5, 5); the camera started 5.1 from there.
            Assert.True(Vector3.Distance(camera.position, new Vector3(1, 0.5f, 5)) < 4);
        }

        [Fact]
        public void TheWindowTitleShowsTheSceneAndWithoutAWorldNoName()
        {
            Open();
            // One frame lets the title watcher write the scene name into the title.
            PlayerLoopRunner.Step();
            Assert.Equal("title Evvavo Desktop Editor Editor scene", Line("title"));

            // Log messages are gathered while the world object is removed and a new title watcher
            // is made, so the watcher must handle a scene with no world without logging anything.
            var errors = new List<string>();
            Action<LogType, string> log = (type, text) => errors.Add(text);
            Debug.LogReceived += log;
            UnityEngine.Object.DestroyImmediate(UnityEngine.Object.FindObjectOfType<WorldDescriptor>().gameObject);
            UnityEngine.Object.DestroyImmediate(UnityEngine.Object.FindObjectOfType<ApplicationTitleWatcher>().gameObject);
            new GameObject("Title").AddComponent<ApplicationTitleWatcher>();
            PlayerLoopRunner.Step();
            Debug.LogReceived -= log;

            Assert.Empty(errors);
            // The title ends in a bare space with no scene name; Single also checks that the dump
            // has exactly one title line, which Line would not.
            Assert.Equal("title Evvavo Desktop Editor ", Client.Type("show").Split('\n').Single(x => x.StartsWith("title")));
        }

        [Fact]
        public void NonLatinNamesAreTransliteratedWhereverTheClientRuns()
        {
            string folder = Environment.CurrentDirectory;
            // Setting Unidecoder's private static table to null makes it load again on the next
            // call.
            typeof(Unidecoder).GetField("_characters", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Changing the working folder to the temp folder checks that this load does not depend
            // on the folder the client started in; the finally block puts it back for later tests.
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                // "Стол и стул" becomes stol, i and stul, joined with each later word capitalised:
                // "stolIStul".
                Assert.Equal("stolIStul", "Стол и стул".GetPythonName());
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
        }
    }
}
