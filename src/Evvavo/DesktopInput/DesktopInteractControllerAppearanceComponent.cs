using UnityEngine;

namespace Evvavo.DesktopInput
{
    /// <summary>
    /// The desktop hand's look: whether it hides while holding an object.
    /// </summary>
    public class DesktopInteractControllerAppearanceComponent : MonoBehaviour
    {
        public bool hideControllerOnGrab;

        public void Destroy() => Destroy(this);
    }
}
