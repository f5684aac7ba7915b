using UnityEngine;

namespace Evvavo.UI
{
    /// <summary>
    /// The launcher's error panel, which the loading screen is given beside its own.
    /// </summary>
    public class LauncherErrorManager : MonoBehaviour
    {
    }
}
