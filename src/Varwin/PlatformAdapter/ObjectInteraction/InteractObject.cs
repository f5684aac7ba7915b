using UnityEngine;

namespace Varwin.PlatformAdapter.ObjectInteraction
{
    /// <summary>The interaction half of an object: whether a hand holds it.</summary>
    public class InteractObject : MonoBehaviour
    {
        private bool _isGrabbed;

        public bool IsGrabbed() => _isGrabbed;
    }
}
