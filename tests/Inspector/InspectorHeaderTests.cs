/*
 * Edits the inspector header and transform fields of EditorScene's objects through typed clicks
 * and keys. It checks rename and the filtering of variable names, the Active toggle over a mixed
 * selection with undo, the saving and reloading of the toggle flags, and a position edit on two
 * objects at once. Object(id) reads back the live controllers.
 */
using Evvavo;
using Xunit;
using static PlatformTests.EditorScene;

namespace PlatformTests
{
    /// <summary>
    /// The inspector's header (name, variable name, toggles) and transform fields, driven by the
    /// typed lines.
    /// </summary>
    public class InspectorHeaderTests
    {
        /// <summary>
        /// Looks the controller up again on every call, so it reflects any edits and reloads.
        /// </summary>
        private static ObjectController Object(int id) => GameStateData.GetObjectControllerInSceneById(id);

        [Fact]
        public void RenameAndAVariableNameWithoutInvalidCharacters()
        {
            Open();
            // "type  2" types a space and a 2 after the existing name, giving "Chair 2".
            Client.Type("click " + Chair, "click Name", "type  2", "key Return");
            Assert.Equal("Chair 2", Object(3).Name);

            // A variable name takes no leading digit, no punctuation and no space; an emptied one
            // keeps the old.
            Client.Type("click VariableName", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "type 1seat-1 2", "key Return");
            // "1seat-1 2" loses its leading 1, the hyphen and the space, which leaves "seat12".
            Assert.Equal(("seat12", "field VariableName \"seat12\""), (Object(3).VariableName, Line("field VariableName")));
            // Six backspaces empty "seat12", and Return then leaves it as it was.
            Client.Type("click VariableName", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "key Return");
            Assert.Equal(("seat12", "field VariableName \"seat12\""), (Object(3).VariableName, Line("field VariableName")));
        }

        [Fact]
        public void TheActiveToggleSwitchesEverySelectedObjectAndUndoes()
        {
            Open();
            Client.Type("click " + Chair, "click Active", "key LeftControl A");
            // With the Chair switched off, select-all mixes active and inactive objects, and the
            // toggle shows the Mixed image.
            Assert.Equal("image Mixed 8x8", Line("image Mixed"));

            // Clicking a mixed toggle turns every selected object on; a second click turns all of
            // them off.
            Client.Type("click Active");
            Assert.True(Object(2).ActiveSelf && Object(3).ActiveSelf);
            Client.Type("click Active");
            Assert.False(Object(1).ActiveSelf || Object(2).ActiveSelf || Object(3).ActiveSelf);
            // One undo brings back the on state for all of them, so the toggle is one step across
            // the whole selection.
            Client.Type("key LeftControl Z");
            Assert.True(Object(2).ActiveSelf && Object(3).ActiveSelf);
        }

        [Fact]
        public void TheTogglesAreSavedAndGivenBackWhenTheProjectIsOpenedAgain()
        {
            string file = Open();
            // Flips four toggles on the Chair and saves.
            Client.Type("click " + Chair, "click Locked", "click Selectable", "click InLogic", "click Active", "key LeftControl S");

            // Opened again, as a new process would.
            new Scenes.CleanAfterEachTest().After(null);
            // The saved file is opened again with no backend host argument.
            Client.Start(file, "--mode", "edit");
            Assert.Equal("3 Chair (2, 0, 5) inactive", Line("3 Chair"));
            // Locked sets LockChildren, while Selectable and InLogic come back off, and Active
            // gives the inactive state in the dump.
            Assert.Equal((true, false, false), (Object(3).LockChildren, Object(3).SelectableInEditor, Object(3).EnableInLogicEditor));
        }

        [Fact]
        public void APositionEditMovesTwoObjectsOnOneAxisAndUndoes()
        {
            Open();
            Client.Type("click " + Table, "mouse " + Chair, "key LeftControl Mouse0");
            // Two selected objects with different X values show "-" in the field.
            Assert.Equal("field Position X \"-\"", Line("field Position X"));

            // Backspace clears the "-", and 5 is applied to both objects on X alone, leaving y and
            // z as they were.
            Client.Type("click Position X", "key Backspace", "type 5", "key Return");
            Assert.Equal("1 Table (5, 0, 5) active", Line("1 Table"));
            Assert.Equal("3 Chair (5, 0, 5) active", Line("3 Chair"));
            Client.Type("key LeftControl Z");
            // One undo puts the Chair back at x 2.
            Assert.Equal("3 Chair (2, 0, 5) active", Line("3 Chair"));
        }
    }
}
