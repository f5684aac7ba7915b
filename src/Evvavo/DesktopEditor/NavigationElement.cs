using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// A control that Tab reaches in its group, in the order of its priority.
    /// </summary>
    public class NavigationElement : MonoBehaviour
    {
        public NavigationGroup NavigationGroup;
        public int Priority;
        public Selectable Selectable;

        private void OnEnable()
        {
            if (NavigationController.Instance)
            {
                NavigationController.Instance.RegisterNavigationElement(this);
            }
        }

        private void OnDisable()
        {
            if (NavigationController.Instance)
            {
                NavigationController.Instance.UnregisterNavigationElement(this);
            }
        }
    }
}
