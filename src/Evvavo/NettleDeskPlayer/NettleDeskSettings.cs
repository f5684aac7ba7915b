using UnityEngine;

namespace Evvavo.NettleDeskPlayer
{
    /// <summary>
    /// The stereo display player's settings, kept between runs.
    /// </summary>
    public static class NettleDeskSettings
    {
        private const string StylusSupportKey = "NettleDeskStylusSupport";

        /// <summary>
        /// Whether the stylus is emulated; on until turned off.
        /// </summary>
        public static bool StylusSupport
        {
            get => PlayerPrefs.GetInt(StylusSupportKey, 1) == 1;
            set => PlayerPrefs.SetInt(StylusSupportKey, value ? 1 : 0);
        }
    }
}
