using Evvavo.PlatformAdapter;
using UnityEngine;

namespace Evvavo.DesktopInput
{
    /// <summary>
    /// The desktop pointer on the player: on waking it has the pointer controller in use make its manager.
    /// </summary>
    public class DesktopPointerControllerComponent : MonoBehaviour
    {
        private void Awake() => InputAdapter.Instance.PointerController?.Managers?.GetFrom(gameObject);
    }
}
