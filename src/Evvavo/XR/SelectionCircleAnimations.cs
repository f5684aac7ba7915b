using UnityEngine;

namespace Evvavo.XR
{
    /// <summary>
    /// The circle a VR menu shows when a choice is applied; the animation is drawing, plain here.
    /// </summary>
    public class SelectionCircleAnimations : MonoBehaviour
    {
        public void TriggerAnimation()
        {
        }
    }
}
