using UnityEngine;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// A toolbar button that can be made unusable.
    /// </summary>
    public class InteractableButtonView : MonoBehaviour
    {
        public Button Button;

        public bool Interactable
        {
            get => Button.interactable;
            set => Button.interactable = value;
        }
    }
}
