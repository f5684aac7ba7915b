using UnityEngine;

namespace Evvavo.Core
{
    /// <summary>
    /// What the loading screens show for the project being loaded.
    /// </summary>
    public class LoadingScreenInfo
    {
        public Texture2D CustomLogo;
        public bool IsStatusVisible = true;
    }
}
