using UnityEngine;

namespace Evvavo.XR
{
    /// <summary>The VR player's rig: its controller models and the headset it emulates.</summary>
    public class EvvavoXRRigController : MonoBehaviour
    {
        public EvvavoXRControllerModels ControllerModels = new EvvavoXRControllerModels();

        public string EmulatedHeadsetName => EvvavoXRSettings.EmulatedHeadsetName;
    }
}
