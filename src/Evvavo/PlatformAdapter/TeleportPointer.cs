using UnityEngine;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The pointer a hand teleports with; it works while on.
    /// </summary>
    public class TeleportPointer : MonoBehaviour
    {
        public void Toggle(bool value) => enabled = value;
    }
}
