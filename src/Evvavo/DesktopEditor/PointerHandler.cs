/*
 * Switches the mouse cursor while the pointer is over this UI element. On enter it passes
 * CursorChanger an override built from the cursor kind chosen in Hover, and on exit it calls
 * ClearAndUpdateCursor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor
{
    public class PointerHandler : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public enum Pointer
        {
            Default,
            Eye,
            Grab,
            Grabbing,
            Pointer,
            Zoom,
            Text,
            HorizontalResize,
            VerticalResize
        }
        public Pointer Hover;

        public void OnPointerEnter(PointerEventData eventData)
        {
            CursorChanger.AddCursorOverriding(GetCursorData(Hover));
        }
        
        public void OnPointerExit(PointerEventData eventData)
        {
            CursorChanger.ClearAndUpdateCursor();
        }

        /// <summary>
        /// Maps each Pointer member to the CursorChanger.Instance field of the same name. Any value
        /// outside the enum, such as a cast integer, falls back to Default.
        /// </summary>
        public CursorData GetCursorData(Pointer pointer)
        {
            return pointer switch
            {
                Pointer.Default => CursorChanger.Instance.Default,
                Pointer.Eye => CursorChanger.Instance.Eye,
                Pointer.Grab => CursorChanger.Instance.Grab,
                Pointer.Grabbing => CursorChanger.Instance.Grabbing,
                Pointer.Pointer => CursorChanger.Instance.Pointer,
                Pointer.Zoom => CursorChanger.Instance.Zoom,
                Pointer.Text => CursorChanger.Instance.Text,
                Pointer.HorizontalResize => CursorChanger.Instance.HorizontalResize,
                Pointer.VerticalResize => CursorChanger.Instance.VerticalResize,
                _ => CursorChanger.Instance.Default
            };
        }
    }
}
