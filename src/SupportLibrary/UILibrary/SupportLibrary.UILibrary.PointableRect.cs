/*
 * Handles pointer in and out with empty bodies, and its RequireComponent attribute adds a
 * BoxCollider and a RectCollider to the same object.
 */
using Varwin;
using Varwin.Public;
using UnityEngine;

namespace SupportLibrary.UILibrary
{
    [RequireComponent(typeof(BoxCollider), typeof(RectCollider))]
    public class PointableRect : MonoBehaviour, IPointerInInteractionAware, IPointerOutInteractionAware
    {
        public void OnPointerIn(PointerInteractionContext context)
        {
        }

        public void OnPointerOut(PointerInteractionContext context)
        {
        }
    }
}
