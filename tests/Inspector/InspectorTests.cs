/*
 * Tests the editor's inspector over Lamp objects. Each test writes and opens a project of three
 * lamps and selects them with typed clicks at screen points. It then reads the shown widgets as
 * text lines through Line or Steps and checks the Lamp components that Lamp(id) returns. Edits go
 * through typed clicks, keys and text. Undo and redo use LeftControl with Z and Y, and saving uses
 * LeftControl with S into the file that Open returned. The colour picker and the list's minus
 * button are driven by calling their components directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evvavo;
using Evvavo.DesktopEditor.UI;
using Newtonsoft.Json.Linq;
using PlatformTests.Inspected;
using UnityEngine;
using Xunit;
using static PlatformTests.EditorScene;

namespace PlatformTests
{
    /// <summary>
    /// The inspector of the editor that the start builds, over lamps (Table, Cup and Chair of
    /// EditorScene), driven by the typed lines. A property's field is named by the property and
    /// the kind of field.
    /// </summary>
    public class InspectorTests
    {
        private const string LampType = "PlatformTests.Inspected.Lamp";

        /// <summary>
        /// Maps an instance id (1 Table, 2 Cup, 3 Chair) to that object's Lamp component in the
        /// running scene.
        /// </summary>
        private static Lamp Lamp(int id) => GameStateData.GetObjectControllerInSceneById(id).gameObject.GetComponent<Lamp>();

        [Fact]
        public void OneSelectedObjectShowsItsComponentAndTheValuesAndResourcesItWasSavedWith()
        {
            // Each saved key is the wrapper's field name Lamp_1a2b3c4d, then a double underscore,
            // then the property name. The texture is saved under Resources by name, not among the
            // values.
            Open(LampType, "InspectorValues: {Lamp_1a2b3c4d__Power: 2.5, Lamp_1a2b3c4d__Level: 0.25, Lamp_1a2b3c4d__StepsCount: 3, Lamp_1a2b3c4d__Tint: {r: 1, g: 0, b: 0, a: 1}}, Resources: {Lamp_1a2b3c4d__Picture: 'sky'}");
            Client.Type("click " + Table);
            // Tint is read from the component, but Picture is read as the raw stored value, which
            // is still the name 'sky'.
            Assert.Equal((Color.red, "sky"), (Lamp(1).Tint, GameStateData.GetObjectControllerInSceneById(1).GetRawValue("Lamp_1a2b3c4d__Picture")));

            Assert.Equal("text ComponentName \"Lamp\"", Line("text ComponentName"));
            Assert.Equal("field Lamp_1a2b3c4d__Power [TextField] \"2.5\"", Line("field Lamp_1a2b3c4d__Power"));
            // Count has no saved value, so its range field shows the property's default 0.
            Assert.Equal("field Lamp_1a2b3c4d__Count [RangeField] \"0\"", Line("field Lamp_1a2b3c4d__Count"));
            // A double's and a byte's range fields show their values and take typed ones.
            Assert.Equal("field Lamp_1a2b3c4d__Level [RangeField] \"0.25\"", Line("field Lamp_1a2b3c4d__Level"));
            Assert.Equal("field Lamp_1a2b3c4d__StepsCount [RangeField] \"3\"", Line("field Lamp_1a2b3c4d__StepsCount"));
            // Four Backspaces clear the four characters of 0.25 before 0.5 is typed, and Return
            // commits the value.
            Client.Type("click Lamp_1a2b3c4d__Level [RangeField]", "key Backspace", "key Backspace", "key Backspace", "key Backspace", "type 0.5", "key Return");
            // One Backspace clears the single digit 3. The typed 7 lies inside StepsCount's range
            // of 0 to 9.
            Client.Type("click Lamp_1a2b3c4d__StepsCount [RangeField]", "key Backspace", "type 7", "key Return");
            Assert.Equal((0.5, 7), (Lamp(1).Level, Lamp(1).StepsCount));
            // The dropdown lists the enum members in order, with the Item attribute's text in
            // place of Steady's name.
            Assert.Equal("dropdown Dropdown \"Off\" [Off|Steady light|Blink]", Line("dropdown"));
            Assert.Equal("button ResetLamp [MethodButton] \"Reset\"", Line("button ResetLamp"));
        }

        [Fact]
        public void TwoObjectsThatDifferShowADash()
        {
            Open(LampType, "InspectorValues: {Lamp_1a2b3c4d__Power: 3}");
            // Control with the left mouse button over the Chair adds it to the selection, so two
            // lamps are selected.
            Client.Type("click " + Table, "mouse " + Chair, "key LeftControl Mouse0");

            // The Table saved Power 3 and the Chair has the default 1, so they differ and a dash
            // is shown. Both Labels are empty, so the shared empty string shows instead.
            Assert.Equal("field Lamp_1a2b3c4d__Power [TextField] \"-\"", Line("field Lamp_1a2b3c4d__Power"));
            Assert.Equal("field Lamp_1a2b3c4d__Label [TextField] \"\"", Line("field Lamp_1a2b3c4d__Label"));
        }

        [Fact]
        public void EachKindOfEditIsUndone()
        {
            Open(LampType);
            Lamp lamp = Lamp(3);
            // lamp keeps the Chair's component, so each later check sees the effect of the edit
            // just made.
            Client.Type("click " + Chair, "click Lamp_1a2b3c4d__Lit [BoolField]");
            Assert.True(lamp.Lit);
            Client.Type("click Lamp_1a2b3c4d__Power [TextField]", "key Backspace", "type 4", "key Return");
            Assert.Equal(4f, lamp.Power);
            Client.Type("click Lamp_1a2b3c4d__Label [TextField]", "type Hall", "key Return");
            Assert.Equal("Hall", lamp.Label);
            // Y is the Y part of the Offset field: its 0 is cleared and 2 is typed.
            Client.Type("click Y", "key Backspace", "type 2", "key Return");
            Assert.Equal(new Vector3(0, 2, 0), lamp.Offset);
            // The colour picker stands in without a screen of its own: the colour is picked on it.
            Client.Type("click Lamp_1a2b3c4d__Tint [ColorField]");
            // Tint is checked only after OnPointerUp, which stands in for releasing the pointer on
            // the picker.
            var picker = UnityEngine.Object.FindObjectOfType<Empyrean.ColorPicker.ColorPicker>();
            picker.SelectColor(Color.red);
            picker.OnPointerUp(null);
            Assert.Equal(Color.red, lamp.Tint);
            // Item 2 counts from 0, so it is the third entry, Blink.
            Client.Type("click Dropdown", "click Item 2: Blink");
            Assert.Equal(PlatformTests.Inspected.Lamp.Mode.Blink, lamp.LampMode);
            // Add appends one item to the empty Steps list, and that item is the int default 0.
            Client.Type("click Add");
            Assert.Equal(new List<int> { 0 }, lamp.Steps);

            // Seven edits were made (Lit, Power, Label, Offset, Tint, Mode and the added step), so
            // seven undos must bring each property back to its default.
            for (int i = 0; i < 7; i++)
            {
                Client.Type("key LeftControl Z");
            }

            Assert.Equal((false, 1f, "", Vector3.zero, Color.white, PlatformTests.Inspected.Lamp.Mode.Off, 0), (lamp.Lit, lamp.Power, lamp.Label, lamp.Offset, lamp.Tint, lamp.LampMode, lamp.Steps.Count));
        }

        [Fact]
        public void AnItemAddedToListsOfDifferentLengthsIsUndoneOnEach()
        {
            Open(LampType);
            // The Table's list is null and the Chair's has two items, so one Add meets lists of
            // different lengths. Undo must give the Chair back exactly 1, 2.
            Lamp(1).Steps = null;
            Lamp(3).Steps = new List<int> { 1, 2 };
            Client.Type("click " + Table, "mouse " + Chair, "key LeftControl Mouse0", "click Add", "key LeftControl Z");
            Assert.Equal(new List<int> { 1, 2 }, Lamp(3).Steps);
        }

        [Fact]
        public void ARemovedMiddleItemComesBackInPlaceOnUndo()
        {
            Open(LampType, "InspectorValues: {Lamp_1a2b3c4d__Steps: [1, 2, 3]}");
            Client.Type("click " + Table);
            // Presses the minus button of index 1 on the component itself, which removes the
            // middle 2.
            Object.FindObjectOfType<ArrayPropertyField>().MinusButtonClick(1);
            Client.Type("key LeftControl Z");
            Assert.Equal("\"1\" \"2\" \"3\"", Steps());
            Client.Type("key LeftControl Y");
            Assert.Equal("\"1\" \"3\"", Steps());
        }

        /// <summary>The shown values of the list's fields, in order.</summary>
        private static string Steps() => string.Join(" ", Client.Type("show").Split('\n').Select(x => x.Trim())
            .Where(x => x.StartsWith("field TextField(Clone)")).Select(x => x.Substring(x.LastIndexOf(' ') + 1)));

        [Fact]
        public void TypingLeavesOneUndoStep()
        {
            Open(LampType);
            // One Backspace clears the default Power 1 before the digits are typed.
            Client.Type("click " + Table, "click Lamp_1a2b3c4d__Power [TextField]", "key Backspace");
            foreach (string digit in new[] { "1", "2", "3" })
            {
                Client.Type("type " + digit);
                // The player loop runs between digits, so the text changes over several frames. It
                // must still leave one undo step that brings Power back to 1.
                PlayerLoopRunner.Run(0.2f);
            }

            Client.Type("key Return");
            Assert.Equal(123f, Lamp(1).Power);
            Client.Type("key LeftControl Z");
            Assert.Equal(1f, Lamp(1).Power);
        }

        [Fact]
        public void AMethodButtonCallsTheMethodOnEverySelectedObject()
        {
            Open(LampType);
            // The Table and Chair are selected but the Cup, the Table's child, is not. So only
            // lamps 1 and 3 count a reset.
            Client.Type("click " + Table, "mouse " + Chair, "key LeftControl Mouse0", "click ResetLamp [MethodButton]");

            Assert.Equal((1, 0, 1), (Lamp(1).Resets, Lamp(2).Resets, Lamp(3).Resets));
        }

        [Fact]
        public void ValuesSetInTheInspectorAreSaved()
        {
            string file = Open(LampType);
            Client.Type("click " + Table, "click Lamp_1a2b3c4d__Power [TextField]", "key Backspace", "type 7", "key Return",
                "click Lamp_1a2b3c4d__Lit [BoolField]", "click Lamp_1a2b3c4d__Tint [ColorField]");
            var picker = UnityEngine.Object.FindObjectOfType<Empyrean.ColorPicker.ColorPicker>();
            picker.SelectColor(Color.red);
            picker.OnPointerUp(null);
            Client.Type("key LeftControl S");

            // SceneObjects keep the order written by Open, so index 0 is the Table and index 2 the
            // Chair.
            JToken saved = JObject.Parse(File.ReadAllText(file))["Scenes"][0]["SceneObjects"];
            Assert.Equal(new JObject { ["Lamp_1a2b3c4d__Power"] = 7.0, ["Lamp_1a2b3c4d__Lit"] = true, ["Lamp_1a2b3c4d__Tint"] = new JObject { ["r"] = 1.0, ["g"] = 0.0, ["b"] = 0.0, ["a"] = 1.0 } },
                saved[0]["InspectorValues"]);
            // The Chair was never edited, so its InspectorValues stays empty when saved.
            Assert.Empty(saved[2]["InspectorValues"]);
        }
    }
}
