using System;
using UnityEngine;

namespace Evvavo.UI
{
    /// <summary>
    /// The image shown for one language.
    /// </summary>
    [Serializable]
    public struct LocalizationImageContainer
    {
        public Language LocalizationKey;
        public Sprite Image;
    }
}
