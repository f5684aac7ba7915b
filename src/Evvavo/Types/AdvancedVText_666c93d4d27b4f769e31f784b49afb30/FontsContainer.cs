using TMPro;
using UnityEngine;

namespace Evvavo.Types.AdvancedVText_666c93d4d27b4f769e31f784b49afb30
{
    /// <summary>The fonts a text panel can use, one asset per Fonts value.</summary>
    public class FontsContainer : ScriptableObject
    {
        public enum Fonts
        {
            Roboto,
            OpenSans,
            RobotoMono
        }

        public TMP_FontAsset[] FontAssets = new TMP_FontAsset[3];

        public TMP_FontAsset GetFont(Fonts font) => FontAssets[(int)font];
    }
}
