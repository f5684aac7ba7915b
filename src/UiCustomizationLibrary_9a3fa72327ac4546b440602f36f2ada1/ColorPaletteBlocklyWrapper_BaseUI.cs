/*
 * Holds a main and an additional palette color, and each time either one is assigned, copies the
 * new value onto every element that GetMatchingElements returns for that color's name.
 */
using UnityEngine;

namespace UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1
{
    public class ColorPaletteBlocklyWrapper_BaseUI : BaseBlocklyWrapper
    {
        private Color _main, _additional;

        public Color Main
        {
            get => _main;
            set
            {
                _main = value;
                UpdateColor(_main, "Main");
            }
        }

        public Color Additional
        {
            get => _additional;
            set
            {
                _additional = value;
                UpdateColor(_additional, "Additional");
            }
        }

        /// <summary>
        /// Sets the Color of each element matched by colorName; if nothing matches, nothing
        /// changes.
        /// </summary>
        private void UpdateColor(Color color, string colorName)
        {
            foreach (var c in GetMatchingElements(colorName))
            {
                c.Color = color;
            }
        }

        public ColorPaletteBlocklyWrapper_BaseUI()
        {
            // Writing the fields instead of the properties sets the defaults without pushing them
            // to any element.
            _main = new Color(0f, 0.6392157f, 0.8862745f, 1f);
            _additional = Color.white;
        }
    }
}
