/*
 * Exposes a floor object's enabled, active and interaction flags by forwarding each property to a
 * VarwinObject found in its hierarchy, keeping no state of its own.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.OfficeFloor_03cd14604c914729ac6497caeb96ddef
{
    public class OfficeFloorWrapper: Wrapper
    {
        public OfficeFloorWrapper(GameObject gameObject): base(gameObject)
        {
            // The game object must carry a VarwinObjectDescriptor, because the next line searches
            // from it.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the component is found even while
            // disabled.
            VarwinObject = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        /// <summary>
        /// Reads and writes pass straight through to VarwinObject.
        /// </summary>
        public bool IsObjectEnabled
        {
            get { return VarwinObject.IsObjectEnabled; }
            set { VarwinObject.IsObjectEnabled = value; }
        }

        public bool IsObjectActive
        {
            get { return VarwinObject.IsObjectActive; }
            set { VarwinObject.IsObjectActive = value; }
        }

        public bool GrabEnabled
        {
            get { return VarwinObject.GrabEnabled; }
            set { VarwinObject.GrabEnabled = value; }
        }

        public bool UseEnabled
        {
            get { return VarwinObject.UseEnabled; }
            set { VarwinObject.UseEnabled = value; }
        }

        public bool TouchEnabled
        {
            get { return VarwinObject.TouchEnabled; }
            set { VarwinObject.TouchEnabled = value; }
        }
    }
}
