using System.Collections.Generic;
using System.Linq;
using Evvavo;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;
using PlatformTests.Inspected;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public class InspectorTests
    {
        [Fact]
        public void OneSelectedObjectShowsItsComponentAndValues()
        {
            var scene = new InspectorScene(1);
            scene.Lamp(1).Power = 2.5f;
            scene.Select(1);

            Assert.Equal("Lamp", scene.Field<TextPropertyField>("Power").GetComponentInParent<AttributeInspector>().WrapperName.text);
            Assert.Equal("2.5", scene.Field<TextPropertyField>("Power").InputField.text);
            Assert.Equal("Power", scene.Field<TextPropertyField>("Power").PropertyName.text);
            Assert.IsType<RangePropertyField>(scene.Field<InspectorPropertyField>("Count"));
            Assert.IsType<ArrayPropertyField>(scene.Field<InspectorPropertyField>("Steps"));
        }

        [Fact]
        public void TwoObjectsThatDifferShowADash()
        {
            var scene = new InspectorScene(2);
            scene.Lamp(2).Power = 3;
            scene.Select(1, 2);

            Assert.Equal("-", scene.Field<TextPropertyField>("Power").InputField.text);
            Assert.Equal("", scene.Field<TextPropertyField>("Label").InputField.text);
        }

        [Fact]
        public void EachKindOfEditIsUndone()
        {
            var scene = new InspectorScene(1);
            Lamp lamp = scene.Lamp(1);
            scene.Select(1);

            scene.Field<BoolPropertyField>("Lit").Toggle.Button.onClick.Invoke();
            Assert.True(lamp.Lit);
            InspectorScene.Type(scene.Field<TextPropertyField>("Power").InputField, "4");
            Assert.Equal(4f, lamp.Power);
            InspectorScene.Type(scene.Field<TextPropertyField>("Label").InputField, "Hall");
            Assert.Equal("Hall", lamp.Label);
            InspectorScene.Type(scene.Field<Vector3PropertyField>("Offset").InputHandler.YInputField.InputField, "2");
            Assert.Equal(new Vector3(0, 2, 0), lamp.Offset);
            scene.Field<ColorPropertyField>("Tint").Button.onClick.Invoke();
            scene.Picker.SelectColor(Color.red);
            scene.Picker.OnPointerUp(null);
            Assert.Equal(Color.red, lamp.Tint);
            scene.Field<EnumPropertyField>("LampMode").Dropdown.value = 2;
            Assert.Equal(Lamp.Mode.Blink, lamp.LampMode);
            Assert.Equal("Steady light", scene.Field<EnumPropertyField>("LampMode").Dropdown.options[1].text);
            PlayerLoopRunner.Step();
            scene.Field<ArrayPropertyField>("Steps").GetComponentsInChildren<UnityEngine.UI.Button>().First(x => x.name == "Plus").onClick.Invoke();
            Assert.Equal(new List<int> { 0 }, lamp.Steps);

            for (int i = 0; i < 7; i++)
            {
                CommandsManager.Undo();
            }

            Assert.Equal((false, 1f, "", Vector3.zero, Color.white, Lamp.Mode.Off, 0), (lamp.Lit, lamp.Power, lamp.Label, lamp.Offset, lamp.Tint, lamp.LampMode, lamp.Steps.Count));
        }

        [Fact]
        public void TypingLeavesOneUndoStep()
        {
            var scene = new InspectorScene(1);
            scene.Select(1);

            InspectorScene.Type(scene.Field<TextPropertyField>("Power").InputField, "1", "12", "123");
            Assert.Equal(123f, scene.Lamp(1).Power);
            CommandsManager.Undo();

            Assert.Equal(1f, scene.Lamp(1).Power);
        }

        [Fact]
        public void AMethodButtonCallsTheMethodOnEverySelectedObject()
        {
            var scene = new InspectorScene(2);
            scene.Select(1, 2);

            scene.Manager.transform.parent.GetComponentsInChildren<InspectorMethodButton>().Single().Button.onClick.Invoke();

            Assert.Equal((1, 1), (scene.Lamp(1).Resets, scene.Lamp(2).Resets));
        }
    }
}
