using System;
using System.Collections.Generic;

namespace Evvavo.XR
{
    /// <summary>The headsets whose controller models the rig can show.</summary>
    [Serializable]
    public class EvvavoXRControllerModels
    {
        public List<string> HeadsetNames = new List<string>();

        public IEnumerable<string> GetAvailableHeadsetNames() => HeadsetNames;
    }
}
