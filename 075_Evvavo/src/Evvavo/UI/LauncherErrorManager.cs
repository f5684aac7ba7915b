using UnityEngine;

namespace Evvavo.UI
{
    /// <summary>
    /// The launcher's error panel on the loading screen.
    /// </summary>
    public class LauncherErrorManager : MonoBehaviour
    {
    }
}
