using UnityEngine;

namespace Evvavo.Multiplayer
{
    /// <summary>
    /// The local player's side of the session: the mode they play it in.
    /// </summary>
    public class SessionController : MonoBehaviour
    {
        public void SetPlatformMode(PlatformMode platformMode) => ProjectData.PlatformMode = platformMode;
    }
}
