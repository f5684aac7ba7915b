using System;
using UnityEngine;
using UnityEngine.UI;
using Varwin.Public;

namespace UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1.Example
{
    /// <summary>
    /// A UI panel as its prefab holds it: the palette wrapper on the panel, and images that take
    /// the palette's Main or Additional colour (one of them hidden). The images wake in their
    /// palette colours; setting Main, then Additional, recolours the elements of that name.
    /// </summary>
    public static class Palette
    {
        public static int Main()
        {
            var palette = ScriptableObject.CreateInstance<ColorPalette>();
            palette.ColorsEntries = new[]
            {
                new ColorEntry { Name = new LocalizedDictionary<string> { ["en"] = "Main" }, Color = Color.blue },
                new ColorEntry { Name = new LocalizedDictionary<string> { ["en"] = "Additional" }, Color = Color.white }
            };
            palette.OnValidate();

            var panel = new GameObject("Panel");
            panel.SetActive(false);
            var wrapper = panel.AddComponent<ColorPaletteBlocklyWrapper_BaseUI>();
            foreach ((string name, int entry, bool shown) in new[] { ("Title", 0, true), ("Background", 1, true), ("Hint", 0, false) })
            {
                var image = new GameObject(name, typeof(Image));
                image.transform.SetParent(panel.transform);
                image.SetActive(shown);
                var element = image.AddComponent<ColorizableUIElement>();
                element.ColorPalette = palette;
                element.SelectedColorEntryIndex = entry;
                element.SelectedColorName = palette.ColorNames[entry];
            }

            panel.SetActive(true);
            Print(panel, "palette colours");
            wrapper.Main = Color.red;
            Print(panel, "Main set to red");
            wrapper.Additional = Color.black;
            Print(panel, "Additional set to black");
            return 0;
        }

        private static void Print(GameObject panel, string title)
        {
            Console.WriteLine(title);
            foreach (ColorizableUIElement element in panel.GetComponentsInChildren<ColorizableUIElement>(true))
            {
                Console.WriteLine($"  {element.name} ({element.SelectedColorName}{(element.gameObject.activeSelf ? "" : ", hidden")}): {element.GetComponent<Image>().color}");
            }
        }
    }
}
