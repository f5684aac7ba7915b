/*
 * Lets callers read and set the enabled, active, grab, use and touch flags of a scene object. The
 * constructor finds a VarwinObject under the object's descriptor, and every property reads and
 * writes that component.
 */
using UnityEngine;
using Varwin.Types.TrafficLights_bb77a8d6024c4128bf436d125489a659;
using Varwin.Public;

namespace Varwin.Types.TrafficLights_bb77a8d6024c4128bf436d125489a659
{
    public class TrafficLightsWrapper : Wrapper
    {
        public TrafficLightsWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children in the search, so the component is found
            // even while its object is disabled. All properties below go through this reference.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        public bool IsObjectEnabled { get { return VarwinObject_0.IsObjectEnabled; } set { VarwinObject_0.IsObjectEnabled = value; } }
        public bool IsObjectActive { get { return VarwinObject_0.IsObjectActive; } set { VarwinObject_0.IsObjectActive = value; } }
        public bool GrabEnabled { get { return VarwinObject_0.GrabEnabled; } set { VarwinObject_0.GrabEnabled = value; } }
        public bool UseEnabled { get { return VarwinObject_0.UseEnabled; } set { VarwinObject_0.UseEnabled = value; } }
        public bool TouchEnabled { get { return VarwinObject_0.TouchEnabled; } set { VarwinObject_0.TouchEnabled = value; } }
    }
}
