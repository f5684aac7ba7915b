// Stand-in of Unity's UnityEngine.UI.ColorBlock: the tints of a Selectable's states.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color selectedColor;
        public Color disabledColor;
        /// <summary>
        /// Unity's ColorBlock also has colorMultiplier, default 1, scaling each tint; this stub has
        /// none.
        /// </summary>
        public float fadeDuration;

        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white,
            highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
            pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f),
            selectedColor = new Color(0.96f, 0.96f, 0.96f, 1f),
            disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f),
            fadeDuration = 0.1f
        };
    }
}
