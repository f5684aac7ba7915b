/*
 * Static helpers that clamp a window's anchored position against half the screen size.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor.UI
{
    public static class WindowUtils
    {
        /// <summary>
        /// Блокирует перемещение окна за границы экрана.
        /// </summary>
        public static void ConstraintWindowBordersOnScreen(RectTransform rectTransform)
        {
            Vector2 position = rectTransform.anchoredPosition;
            // Uses half the window size so that the whole window stays inside. On a 1920x1080
            // screen, a 400x300 window gets x clamped to [-760, 760] and y to [-390, 390].
            Vector2 size = .5f * rectTransform.sizeDelta;
            position.x = Mathf.Clamp(position.x, -HalfScreenSize.x + size.x, HalfScreenSize.x - size.x);
            position.y = Mathf.Clamp(position.y, -HalfScreenSize.y + size.y, HalfScreenSize.y - size.y);
            rectTransform.anchoredPosition = position;
        }

        public static void ConstraintWindowCenterOnScreen(RectTransform rectTransform)
        {
            Vector2 position = rectTransform.anchoredPosition;
            // Only the centre is kept on screen, so up to half the window may hang outside.
            position.x = Mathf.Clamp(position.x, -HalfScreenSize.x, HalfScreenSize.x);
            position.y = Mathf.Clamp(position.y, -HalfScreenSize.y, HalfScreenSize.y);
            rectTransform.anchoredPosition = position;
        }

        private static Vector2 HalfScreenSize => .5f * new Vector2(Screen.width, Screen.height);
    }
}
