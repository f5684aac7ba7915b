using UnityEngine;

namespace Evvavo.Core
{
    /// <summary>
    /// How a project's loading screen looks: its own logo, and whether the status line shows.
    /// </summary>
    public class LoadingScreenInfo
    {
        public Texture2D CustomLogo;
        public bool IsStatusVisible = true;
    }
}
