// Stand-in of the Empyrean colour picker plug-in's ColorPicker: keeps the selected colour, tells of
// each change while the user picks, and of the pick when the pointer is released.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Empyrean.ColorPicker
{
    public class ColorPicker : MonoBehaviour, IPointerUpHandler
    {
        public Color defaultColor = Color.white;

        public event Action<Color> ColorUpdated;
        public event Action<Color> ColorSelected;

        public Color SelectedColor { get; private set; } = Color.white;

        public void SelectColor(Color color, bool notify = true)
        {
            SelectedColor = color;
            if (notify)
            {
                ColorUpdated?.Invoke(color);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            ColorSelected?.Invoke(SelectedColor);
        }
    }
}
