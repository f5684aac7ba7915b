using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// Базовый класс окон, которые отображаются в редакторе.
    /// Выделен в отдельный класс для возможности размещать несколько окон одновременно и распологать их поверх/под друг другом.
    /// </summary>
    public abstract class BaseWindow : UiWindow, IPointerDownHandler
    {
        public RectTransform RectTransform { get; protected set; }
        
        /// <summary>
        /// Every initialized window registers here and none are removed, so the list also holds
        /// destroyed windows.
        /// </summary>
        public static readonly List<BaseWindow> AllWindows = new List<BaseWindow>();

        protected override void InitWindow()
        {
            AllWindows.Add(this);
            RectTransform = (RectTransform) transform;
            
            base.InitWindow();
        }

        /// <summary>
        /// After showing, the window is pulled back inside the screen so it never opens partly
        /// off-screen.
        /// </summary>
        protected override void ShowWindow()
        {
            base.ShowWindow();
            WindowUtils.ConstraintWindowBordersOnScreen(RectTransform);
        }

        /// <summary>
        /// Clicking anywhere in the window brings it above the others.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            SetOnTop();
        }
    }
}
