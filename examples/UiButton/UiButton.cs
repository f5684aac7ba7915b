using System;
using Evvavo;
using Evvavo.Client;
using Evvavo.PlatformAdapter;
using SupportLibrary.UILibrary.Button;
using UnityEngine;
using UnityEngine.UI;

namespace SupportLibrary.UILibrary.Example
{
    /// <summary>
    /// A button as its prefab holds it (its look per pointer state, its size) before the camera,
    /// with the platform's pointer following the mouse. Mouse clicks on it go through the frame
    /// loop; it counts them, and none while it is disabled.
    /// </summary>
    public static class UiButton
    {
        private static int _clicks;

        public static int Main()
        {
            // An orthographic camera 1080 units high: a screen pixel is a unit, the screen's centre the origin.
            var camera = new GameObject("Camera").AddComponent<Camera>();
            (camera.orthographic, camera.orthographicSize) = (true, 540);
            camera.transform.position = new Vector3(0, 0, -10);
            CameraManager.CurrentCamera = camera;
            new GameObject("Pointer").AddComponent<UiPointer>();

            var gameObject = new GameObject("Button", typeof(RectTransform));
            ((RectTransform) gameObject.transform).sizeDelta = new Vector2(200, 80);
            var appearance = SceneBuilder.Add<UIButtonAppearance>(gameObject, ("_colorEffectEnabled", true), ("_pointerInColor", Color.yellow),
                ("_pointerOutColor", Color.white), ("_pointerDownColor", Color.red), ("_pointerUpColor", Color.green), ("_disabledColor", Color.gray));
            var button = appearance.GetComponent<UIButton>();
            button.Click += sender => _clicks++;

            Click(button, "click on the button");
            Click(button, "click beside it", 300);
            button.IsEnabled = false;
            Click(button, "click on the disabled button");
            button.IsEnabled = true;
            Click(button, "click on the enabled button");
            return 0;
        }

        private static void Click(UIButton button, string what, float x = 0)
        {
            Input.SetMousePosition(new Vector3(960 + x, 540));
            Input.SetMouseButton(0, true);
            PlayerLoopRunner.Step();
            Input.SetMouseButton(0, false);
            PlayerLoopRunner.Step();
            Console.WriteLine($"{what}: {_clicks} clicks, colour {button.GetComponent<Image>().color}");
        }
    }
}
