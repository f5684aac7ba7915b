/*
 * Builds a two-entry color palette and UI images bound to its entries, then checks that assigning
 * the wrapper's Main color repaints every image bound to that entry, including one that stays
 * inactive, and leaves images of the other entry alone.
 */
using UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1;
using UnityEngine;
using UnityEngine.UI;
using Varwin.Public;
using Xunit;

namespace PlatformTests.Libs
{
    public class PaletteTests
    {
        public PaletteTests() => PlayerLoopRunner.Reset();

        [Fact]
        public void SettingMainRecoloursEveryElementNamedMainHiddenOnesToo()
        {
            var palette = new ColorPalette
            {
                ColorsEntries = new[]
                {
                    new ColorEntry { Name = new LocalizedDictionary<string> { ["en"] = "Main", ["ru"] = "Основной" }, Color = Color.blue },
                    new ColorEntry { Name = new LocalizedDictionary<string> { ["ru"] = "Дополнительный", ["en"] = "Additional" }, Color = Color.white }
                }
            };
            // OnValidate fills ColorNames from the entries; Element reads
            // palette.ColorNames[entry], so it has to run first.
            palette.OnValidate();
            var panel = new GameObject("panel");
            panel.SetActive(false);
            var wrapper = panel.AddComponent<ColorPaletteBlocklyWrapper_BaseUI>();
            // Each call adds an Image child to the panel, bound to the palette by both index and
            // name; active false keeps it off after the panel is enabled.
            Image Element(int entry, bool active = true)
            {
                var image = new GameObject("element").AddComponent<Image>();
                image.transform.SetParent(panel.transform);
                image.gameObject.SetActive(active);
                var element = image.gameObject.AddComponent<ColorizableUIElement>();
                element.ColorPalette = palette;
                element.SelectedColorEntryIndex = entry;
                element.SelectedColorName = palette.ColorNames[entry];
                return image;
            }

            Image main = Element(0), hiddenMain = Element(0, false), additional = Element(1);
            panel.SetActive(true);
            // Enabling the panel applies entry 0's blue before anything is changed.
            Assert.Equal(Color.blue, main.color);

            wrapper.Main = Color.red;

            Assert.Equal(Color.red, main.color);
            Assert.Equal(Color.red, hiddenMain.color);
            Assert.Equal(Color.white, additional.color);
        }
    }
}
