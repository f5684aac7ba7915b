/*
 * Colours a sibling Graphic from one palette entry chosen by index and records that entry's name,
 * which BaseBlocklyWrapper matches against. The colour is applied in Awake and on each call to
 * UpdateColor.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UiCustomizationLibrary_9a3fa72327ac4546b440602f36f2ada1
{
    [DisallowMultipleComponent]
    public class ColorizableUIElement : MonoBehaviour
    {
        [field: SerializeField] public ColorPalette ColorPalette { get; set; }
        [field: SerializeField, HideInInspector] public int SelectedColorEntryIndex { get; set; }
        [field: SerializeField, HideInInspector] public string SelectedColorName { get; set; }

        public Color Color
        {
            set => GraphicElement.color = value;
        }

        private Graphic _graphicElement;

        private Graphic GraphicElement
        {
            get
            {
                // The Graphic is looked up once and cached for later colour writes.
                return _graphicElement ?? (_graphicElement = GetComponent<Graphic>());
            }
        }

        public void Awake()
        {
            UpdateColor();
        }

        public void UpdateColor()
        {
            // The same index selects from both parallel arrays, so index 0 takes the first entry's
            // colour and name; an index beyond them throws.
            Color = ColorPalette.ColorValues[SelectedColorEntryIndex];
            SelectedColorName = ColorPalette.ColorNames[SelectedColorEntryIndex];
        }
    }
}
