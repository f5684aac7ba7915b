using Evvavo;
using Evvavo.DesktopEditor.Commands;
using Evvavo.DesktopEditor.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static PlatformTests.InspectorScene;

namespace PlatformTests
{
    public class InspectorHeaderTests
    {
        private readonly InspectorScene _scene = new InspectorScene(2);
        private readonly InspectorHeaderHandler _header;
        private readonly InspectorTransformHandler _transform;

        public InspectorHeaderTests()
        {
            _header = Inactive<InspectorHeaderHandler>("Header", _scene.Editor.transform, h =>
            {
                foreach (string field in new[] { "_nameInputField", "_varNameInputField" })
                {
                    Set(h, field, Input(h.transform));
                }

                foreach (string field in new[] { "_enableInBlocklyEditorToggle", "_lockedToggle", "_activityToggle", "_selectableToggle" })
                {
                    Set(h, field, Toggle(h.transform));
                }

                Set(h, "_iconImage", Node("Icon", h.transform, typeof(Image)).GetComponent<Image>());
                Set(h, "_idText", Text(h.transform));
                Set(h, "_typeText", Text(h.transform));
                Set(h, "_copyVarNameButton", Node("Copy", h.transform, typeof(Button)).GetComponent<Button>());
            });
            // The scene ends the name edits through the header's handlers.
            Get<TMP_InputField>(_header, "_nameInputField").onEndEdit.AddListener(_ => _header.OnNameEndEdit());
            Get<TMP_InputField>(_header, "_varNameInputField").onEndEdit.AddListener(_ => _header.OnVarNameEndEdit());
            _transform = Inactive<InspectorTransformHandler>("Transform", _scene.Editor.transform, t =>
            {
                foreach (string field in new[] { "_positionHandler", "_rotationHandler", "_scaleHandler" })
                {
                    Set(t, field, Axes(Node(field, t.transform, typeof(Vector3InputHandler)).GetComponent<Vector3InputHandler>(), "_xInputField", "_yInputField", "_zInputField"));
                }
            });
        }

        private T Get<T>(object target, string field) => (T) target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);

        [Fact]
        public void RenameAndVariableNameWithAnInvalidIdentifier()
        {
            _scene.Select(1);
            var name = Get<TMP_InputField>(_header, "_nameInputField");
            var variable = Get<TMP_InputField>(_header, "_varNameInputField");
            Assert.Equal("Lamp1", name.text);

            Type(name, "Hall lamp");
            Assert.Equal("Hall lamp", _scene.Lamps[0].Name);
            Assert.Equal('\0', variable.onValidateInput("", 0, '1'));
            Assert.Equal('\0', variable.onValidateInput("a", 1, '-'));
            Assert.Equal('1', variable.onValidateInput("a", 1, '1'));
            _scene.Lamps[0].SetVariableName("hall");
            Type(variable, " ");
            Assert.Equal(("hall", "hall"), (_scene.Lamps[0].VariableName, variable.text));
            Type(variable, "hall_1");
            Assert.Equal("hall_1", _scene.Lamps[0].VariableName);
        }

        [Fact]
        public void TheActiveToggleSwitchesEverySelectedObjectAndUndoes()
        {
            _scene.Lamps[1].SetActive(false);
            _scene.Select(1, 2);
            var toggle = Get<InspectorToggleButton>(_header, "_activityToggle");
            Assert.True(Get<GameObject>(toggle, "_undefined").activeSelf);

            toggle.Button.onClick.Invoke();
            Assert.True(_scene.Lamps[0].ActiveSelf && _scene.Lamps[1].ActiveSelf);
            toggle.Button.onClick.Invoke();
            Assert.False(_scene.Lamps[0].ActiveSelf || _scene.Lamps[1].ActiveSelf);
            CommandsManager.Undo();

            Assert.True(_scene.Lamps[0].ActiveSelf && _scene.Lamps[1].ActiveSelf);
        }

        [Fact]
        public void APositionEditMovesTwoObjectsOnOneAxisAndUndoes()
        {
            _scene.Lamps[1].gameObject.transform.localPosition = new Vector3(1, 2, 3);
            _scene.Select(1, 2);
            var x = Get<Vector3InputHandler>(_transform, "_positionHandler").XInputField.InputField;
            Assert.Equal("-", Get<Vector3InputHandler>(_transform, "_positionHandler").YInputField.InputField.text);

            Type(x, "5");
            Assert.Equal(new Vector3(5, 0, 0), _scene.Lamps[0].LocalPosition);
            Assert.Equal(new Vector3(5, 2, 3), _scene.Lamps[1].LocalPosition);
            CommandsManager.Undo();

            Assert.Equal(new Vector3(1, 2, 3), _scene.Lamps[1].LocalPosition);
            Assert.Equal(Vector3.zero, _scene.Lamps[0].LocalPosition);
        }
    }
}
