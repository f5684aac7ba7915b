/*
 * Holds a display name and RectTransform for a UI group. Unity's editor Reset callback fills both
 * from the GameObject.
 */
using UnityEngine;

namespace Evvavo.DesktopEditor
{
    [RequireComponent(typeof(CanvasGroup))]
    public class NavigationGroup : MonoBehaviour
    {
        public string Name;

        public RectTransform RectTransform;

        private void Reset()
        {
            Name = gameObject.name;
            // The cast throws unless the transform is a RectTransform.
            RectTransform = (RectTransform) transform;
        }
    }
}
