using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Evvavo.DesktopEditor;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;

namespace Evvavo.Client
{
    /// <summary>
    /// The start's typed lines, standing in for the keyboard, the mouse, the screen and the
    /// player's hands: key, mouse, down, up, click, type, show, use/unuse/grab/ungrab ID and quit.
    /// </summary>
    public static class TypedLines
    {
        private static readonly string[] MouseButtons = { "left", "right", "middle" };

        /// <summary>Carries out one typed line, stepping the frames it takes; false when the line quits.</summary>
        public static bool Execute(string line, TextWriter output)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string rest = line.TrimStart();
            rest = rest.Length > words.FirstOrDefault()?.Length ? rest.Substring(words[0].Length + 1) : "";
            switch (words.FirstOrDefault())
            {
                case null:
                    return true;
                case "quit" when words.Length == 1:
                    return false;
                case "key" when words.Length > 1 && words.Skip(1).All(x => Enum.TryParse(x, out KeyCode _)):
                    KeyCode[] keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
                    Array.ForEach(keys, x => Input.SetKey(x, true));
                    PlayerLoopRunner.Step();
                    Array.ForEach(keys.Reverse().ToArray(), x => Input.SetKey(x, false));
                    PlayerLoopRunner.Step();
                    return true;
                case "mouse" when TryPoint(words, out Vector3 point):
                    Input.SetMousePosition(point);
                    PlayerLoopRunner.Step();
                    return true;
                case "down" or "up" when words.Length == 1 || words.Length == 2 && MouseButtons.Contains(words[1]):
                    Input.SetMouseButton(words.Length == 1 ? 0 : Array.IndexOf(MouseButtons, words[1]), words[0] == "down");
                    PlayerLoopRunner.Step();
                    return true;
                case "click" when TryPoint(words, out Vector3 point):
                    Input.SetMousePosition(point);
                    Input.SetMouseButton(0, true);
                    PlayerLoopRunner.Step();
                    Input.SetMouseButton(0, false);
                    PlayerLoopRunner.Step();
                    return true;
                case "click" when words.Length > 1 && Find(rest) is GameObject target:
                    Click(target);
                    return true;
                case "type" when rest.Length > 0:
                    Input.TypeText(rest);
                    PlayerLoopRunner.Step();
                    return true;
                case "show" when words.Length == 1:
                    Show(output);
                    return true;
                case "use" or "unuse" or "grab" or "ungrab" when words.Length == 2 && int.TryParse(words[1], out int id) && Player is PlayerWrapper player:
                    player.Player_0.Interact(words[0], GameStateData.GetObjectControllerInSceneById(id)?.Wrapper);
                    return true;
                default:
                    Console.Error.WriteLine("unknown input: " + line);
                    return true;
            }
        }

        private static PlayerWrapper Player => GameStateData.GetObjectsInScene().Select(x => x.Wrapper).OfType<PlayerWrapper>().FirstOrDefault();

        private static bool TryPoint(string[] words, out Vector3 point)
        {
            point = default;
            if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                                  || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                return false;
            }

            point = new Vector3(x, y, 0);
            return true;
        }

        /// <summary>The screens: the active root canvases but the scene objects' own, in the order they were made.</summary>
        private static IEnumerable<Canvas> Screens()
        {
            var objects = new HashSet<Transform>(GameStateData.GetObjectsInScene().Select(x => x.gameObject.transform.root));
            return UnityEngine.Object.FindObjectsOfType<Canvas>().Where(x => x.isRootCanvas && !objects.Contains(x.transform.root));
        }

        /// <summary>The shown element of that name that takes a click; the last one (drawn on top) when several share it.</summary>
        private static GameObject Find(string name) => Screens().SelectMany(x => Shown(x.transform)).LastOrDefault(x => x.name == name
            && (ExecuteEvents.GetEventHandler<IPointerClickHandler>(x) || ExecuteEvents.GetEventHandler<IPointerDownHandler>(x)));

        /// <summary>The active objects under root, depth first, leaving out what a transparent canvas group hides.</summary>
        private static IEnumerable<GameObject> Shown(Transform root)
        {
            foreach (Transform child in root)
            {
                CanvasGroup group = child.GetComponent<CanvasGroup>();
                if (!child.gameObject.activeInHierarchy || group && group.alpha <= 0)
                {
                    continue;
                }

                yield return child.gameObject;
                foreach (GameObject shown in Shown(child))
                {
                    yield return shown;
                }
            }
        }

        /// <summary>A left click on the element, given by the event system's input module: press (which selects it), a frame, release and click.</summary>
        private static void Click(GameObject target)
        {
            var module = (StandaloneInputModule) EventSystem.current.currentInputModule;
            module.PressOn(target);
            PlayerLoopRunner.Step();
            module.ReleaseOn(target);
            PlayerLoopRunner.Step();
        }

        /// <summary>
        /// Prints what the screen shows: each screen with its texts, images, buttons and fields and
        /// their state (a popup is on its screen), then each object of the scene; in the editor,
        /// the selected objects' ids and the window's title.
        /// </summary>
        public static void Show(TextWriter output)
        {
            foreach (Canvas screen in Screens())
            {
                output.WriteLine("screen " + screen.name);
                var captions = new HashSet<Component>();
                foreach (GameObject shown in Shown(screen.transform))
                {
                    string line = Describe(shown, captions);
                    if (line != null)
                    {
                        output.WriteLine("  " + line);
                    }
                }
            }

            output.WriteLine("objects");
            foreach (ObjectController controller in GameStateData.GetObjectsInScene())
            {
                Vector3 position = controller.gameObject.transform.position;
                output.WriteLine(FormattableString.Invariant($"  {controller.Id} {controller.Name} ({position.x:0.##}, {position.y:0.##}, {position.z:0.##}) {(controller.gameObject.activeInHierarchy ? "active" : "inactive")}{Synced(controller.gameObject)}"));
            }

            if (EditorController.Instance)
            {
                output.WriteLine($"selection {string.Join(" ", EditorController.Instance.SelectedObjects?.Select(x => x.Id) ?? Enumerable.Empty<int>())}".TrimEnd());
                output.WriteLine("title " + WinAPIBind.ApplicationWindowName);
            }
        }

        /// <summary>What a spawned networked object's network variables hold: " Name=value" each.</summary>
        private static string Synced(GameObject gameObject)
        {
            NetworkObject networkObject = gameObject.GetComponent<NetworkObject>();
            return !networkObject || !networkObject.IsSpawned ? "" : string.Concat(gameObject.GetComponents<NetworkBehaviour>()
                .SelectMany(x => x.GetType().GetFields().Where(f => typeof(NetworkVariableBase).IsAssignableFrom(f.FieldType))
                    .Select(f => FormattableString.Invariant($" {f.Name}={f.FieldType.GetProperty("Value").GetValue(f.GetValue(x))}"))));
        }

        /// <summary>One line for an element; the texts inside a button, toggle, field or dropdown are its caption, not lines of their own.</summary>
        private static string Describe(GameObject shown, HashSet<Component> captions)
        {
            string Caption(Component element)
            {
                Graphic[] texts = element.GetComponentsInChildren<Graphic>().Where(IsLabel).ToArray();
                captions.UnionWith(texts);
                return texts.Length == 0 ? "" : $" \"{TextOf(texts[0])}\"";
            }

            if (shown.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown)
            {
                captions.Add(dropdown.captionText);
                string chosen = dropdown.value < dropdown.options.Count ? dropdown.options[dropdown.value].text : "";
                return $"dropdown {shown.name} \"{chosen}\" [{string.Join("|", dropdown.options.Select(x => x.text))}]{Disabled(dropdown)}";
            }

            if (shown.GetComponent<TMP_InputField>() is TMP_InputField field)
            {
                Caption(field);
                return $"field {shown.name} \"{field.text}\"{(field.isFocused ? " focused" : "")}{Disabled(field)}";
            }

            if (shown.GetComponent<Toggle>() is Toggle toggle)
            {
                return $"toggle {shown.name}{Caption(toggle)} {(toggle.isOn ? "on" : "off")}{Disabled(toggle)}";
            }

            if (shown.GetComponent<Slider>() is Slider slider)
            {
                return FormattableString.Invariant($"slider {shown.name} {slider.value:0.##}");
            }

            if (shown.GetComponents<Component>().Any(x => x is IPointerClickHandler))
            {
                return $"button {shown.name}{Caption(shown.transform)}{Disabled(shown.GetComponent<Selectable>())}";
            }

            Graphic text = shown.GetComponents<Graphic>().FirstOrDefault(IsLabel);
            if (text && !captions.Contains(text) && TextOf(text).Length > 0)
            {
                return $"text {shown.name} \"{TextOf(text)}\"";
            }

            Image image = shown.GetComponent<Image>();
            return image && image.sprite && image.isActiveAndEnabled ? $"image {shown.name} {image.sprite.texture?.width}x{image.sprite.texture?.height}" : null;
        }

        private static bool IsLabel(Graphic graphic) => graphic is TMP_Text or Text && graphic.isActiveAndEnabled;

        private static string Disabled(Selectable selectable) => !selectable || selectable.IsInteractable() ? "" : " disabled";

        /// <summary>The text of a label, its line breaks written as \n so that it stays on one line.</summary>
        private static string TextOf(Graphic text) => ((text as TMP_Text)?.text ?? ((Text) text).text ?? "").Replace("\n", "\\n");
    }
}
