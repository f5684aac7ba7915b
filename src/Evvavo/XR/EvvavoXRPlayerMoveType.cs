using UnityEngine;

namespace Evvavo.XR
{
    /// <summary>One way the VR player moves, named by its localization key.</summary>
    public class EvvavoXRPlayerMoveType : MonoBehaviour
    {
        public string LocalizationNameKey;
    }
}
