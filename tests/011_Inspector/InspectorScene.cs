using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evvavo;
using Evvavo.DesktopEditor;
using Evvavo.DesktopEditor.Inspector;
using Evvavo.DesktopEditor.UI;
using PlatformTests.Inspected;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace PlatformTests
{
    /// <summary>
    /// The editor's inspector panel built as its scene sets it up: the component wrapper template
    /// with a prefab per field kind, the manager, the colour picker window, over spawned lamps.
    /// </summary>
    public class InspectorScene
    {
        public readonly EditorController Editor;
        public readonly EditorAttributeInspectorManager Manager;
        public readonly Empyrean.ColorPicker.ColorPicker Picker;
        public readonly List<ObjectController> Lamps = new List<ObjectController>();

        public InspectorScene(int lamps)
        {
            Scenes.Reset(GameMode.Edit);
            // The windows of an earlier scene went with its engine state.
            BaseWindow.AllWindows.Clear();
            // An earlier editor's cursors too: this one is built without any.
            CursorChanger.ClearAndUpdateCursor();
            CursorChanger.CurrentCursor = null;
            for (int i = 1; i <= lamps; i++)
            {
                ProjectData.ProjectStructure.Objects.Add(new Evvavo.Data.PrefabObject { Id = i, Type = "PlatformTests.Inspected.Lamp" });
                Lamps.Add(Evvavo.ObjectSpawnManager.SpawnObject(new Evvavo.Data.SpawnInitParams { IdObject = i, IdInstance = i, Name = "Lamp" + i }));
            }

            new GameObject("Events").AddComponent<EvvavoEditorEvents>();
            Editor = new GameObject("Editor").AddComponent<EditorController>();
            var prefabs = Node("Prefabs", null);
            prefabs.SetActive(false);
            var panel = Node("Inspector", null).transform;
            var root = Node("Wrapper", panel, typeof(AttributeInspector)).GetComponent<AttributeInspector>();
            root.gameObject.SetActive(false);
            root.Header = (RectTransform) Node("Header", root.transform).transform;
            root.Body = (RectTransform) Node("Body", root.transform).transform;
            root.WrapperName = Text(root.Header);
            Transform p = prefabs.transform;
            root.TextField = Field<TextPropertyField>(p, f => f.InputField = Input(f.transform));
            root.TextAreaField = root.TextField;
            root.RangeField = Field<RangePropertyField>(p, f =>
            {
                f.InputField = Input(f.transform);
                f.Slider = Node("Slider", f.transform, typeof(CustomSlider)).GetComponent<CustomSlider>();
            });
            root.BoolField = Field<BoolPropertyField>(p, f => f.Toggle = Toggle(f.transform));
            root.ColorField = Field<ColorPropertyField>(p, f =>
            {
                f.Button = Node("Button", f.transform, typeof(Button)).GetComponent<Button>();
                f.RgbImage = Node("Rgb", f.transform, typeof(Image)).GetComponent<Image>();
                f.AlphaSlider = Node("Alpha", f.transform, typeof(Slider)).GetComponent<Slider>();
            });
            root.EnumField = Field<EnumPropertyField>(p, f =>
            {
                f.Dropdown = Node("Dropdown", f.transform, typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
                f.Dropdown.captionText = Text(f.Dropdown.transform);
            });
            root.Vector3Field = Field<Vector3PropertyField>(p, f => f.InputHandler = Axes(f.gameObject.GetComponent<Vector3InputHandler>(), "_xInputField", "_yInputField", "_zInputField"));
            root.Vector2Field = Field<Vector2PropertyField>(p, f => f.InputHandler = Axes(f.gameObject.GetComponent<Vector2InputHandler>(), "_xInputField", "_yInputField"));
            root.ResourceField = Field<ResourcePropertyField>(p, f => f.Button = Node("Button", f.transform, typeof(Button)).GetComponent<Button>());
            root.ArrayField = Field<ArrayPropertyField>(p, f =>
            {
                f.ArrayContainer = Node("Items", f.transform, typeof(Selectable)).GetComponent<Selectable>();
                Set(f, "_itemsCountLabel", Text(f.transform));
                Set(f, "_attributeInspector", root);
                Set(f, "_plusButton", Node("Plus", f.transform, typeof(Button)).GetComponent<Button>());
                var minus = Node("Minus", f.transform, typeof(Button), typeof(ArrayMinusButton));
                minus.SetActive(false);
                Set(f, "_minusButton", minus.GetComponent<Button>());
            });
            var method = Node("MethodButton", p, typeof(InspectorMethodButton)).GetComponent<InspectorMethodButton>();
            method.Button = Node("Button", method.transform, typeof(Button)).GetComponent<Button>();
            method.Label = Text(method.transform);
            root.MethodButton = method.gameObject;

            Picker = Inactive<ColorPickerWindow>("ColorPicker", panel, w => w.ColorPicker = Node("Picker", w.transform, typeof(Empyrean.ColorPicker.ColorPicker)).GetComponent<Empyrean.ColorPicker.ColorPicker>()).ColorPicker;
            Inactive<AttributeInspectorReferences>("References", panel, r => Set(r, "_referenceSource", root));
            Manager = Inactive<EditorAttributeInspectorManager>("Manager", panel, m =>
            {
                Set(m, "_editorController", Editor);
                Set(m, "WrapperRoot", root);
            });
        }

        public void Select(params int[] ids) => Editor.SelectObjects(ids.Select(id => Lamps[id - 1]).ToList(), false);

        public T Field<T>(string property) where T : InspectorPropertyField => (T) Manager.GetInspectorPropertyField("Lamp_1a2b3c4d__" + property);

        public Lamp Lamp(int id) => Lamps[id - 1].gameObject.GetComponent<Lamp>();

        /// <summary>
        /// Types the text into the input as the user does: select, keystrokes, end of the edit.
        /// </summary>
        public static void Type(TMP_InputField input, params string[] keystrokes)
        {
            input.OnSelect(null);
            foreach (string text in keystrokes)
            {
                input.text = text;
                PlayerLoopRunner.Run(0.2f);
            }

            input.DeactivateInputField();
        }

        public static T Set<T>(T target, string field, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return target;
                }
            }

            throw new ArgumentException(field);
        }

        public static GameObject Node(string name, Transform parent, params Type[] types)
        {
            var node = new GameObject(name, typeof(RectTransform));
            node.transform.SetParent(parent, false);
            foreach (Type type in types)
            {
                node.AddComponent(type);
            }

            return node;
        }

        public static TMP_InputField Input(Transform parent)
        {
            var input = Node("Input", parent, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
            input.textComponent = Text(input.transform);
            return input;
        }

        public static TextMeshProUGUI Text(Transform parent) => Node("Text", parent, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();

        public static InspectorToggleButton Toggle(Transform parent)
        {
            var toggle = Node("Toggle", parent, typeof(Button)).AddComponent<InspectorToggleButton>();
            Set(toggle, "_checkmark", Node("Checkmark", toggle.transform, typeof(Image)));
            return Set(toggle, "_undefined", Node("Undefined", toggle.transform, typeof(Image)));
        }

        /// <summary>
        /// Gives the handler an axis input per named field.
        /// </summary>
        public static T Axes<T>(T handler, params string[] fields) where T : Component
        {
            foreach (string field in fields)
            {
                var axis = Node(field, handler.transform, typeof(VectorComponentInputField)).GetComponent<VectorComponentInputField>();
                axis.InputField = Input(axis.transform);
                Set(handler, field, axis);
            }

            return handler;
        }

        private static GameObject Field<T>(Transform parent, Action<T> setup) where T : InspectorPropertyField
        {
            var field = Node(typeof(T).Name, parent, typeof(T)).GetComponent<T>();
            field.PropertyName = Text(field.transform);
            setup(field);
            return field.gameObject;
        }

        /// <summary>
        /// Adds the component to a new inactive object, sets its fields as the scene does, then
        /// activates it so it wakes with them.
        /// </summary>
        public static T Inactive<T>(string name, Transform parent, Action<T> setup) where T : Component
        {
            var node = Node(name, parent);
            node.SetActive(false);
            var component = node.AddComponent<T>();
            setup(component);
            node.SetActive(true);
            return component;
        }
    }
}
