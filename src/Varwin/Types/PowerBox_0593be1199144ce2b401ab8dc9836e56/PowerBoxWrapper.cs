/*
 * Exposes a scene object's enabled, active, grab, use and touch flags by forwarding each property
 * read and write to the VarwinObject found under its VarwinObjectDescriptor.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.PowerBox_0593be1199144ce2b401ab8dc9836e56
{
    public class PowerBoxWrapper : Wrapper
    {
        public PowerBoxWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on the given GameObject itself, because the next line
            // searches from it.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also finds a VarwinObject on an inactive child, and the first match
            // wins.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// The wrapper stores no copies, so each read shows the VarwinObject's current value.
        /// </summary>
        public bool IsObjectEnabled
        {
            get { return this.VarwinObject_0.IsObjectEnabled; }
            set { this.VarwinObject_0.IsObjectEnabled = value; }
        }

        public bool IsObjectActive
        {
            get { return this.VarwinObject_0.IsObjectActive; }
            set { this.VarwinObject_0.IsObjectActive = value; }
        }

        public bool GrabEnabled
        {
            get { return this.VarwinObject_0.GrabEnabled; }
            set { this.VarwinObject_0.GrabEnabled = value; }
        }

        public bool UseEnabled
        {
            get { return this.VarwinObject_0.UseEnabled; }
            set { this.VarwinObject_0.UseEnabled = value; }
        }

        public bool TouchEnabled
        {
            get { return this.VarwinObject_0.TouchEnabled; }
            set { this.VarwinObject_0.TouchEnabled = value; }
        }
    }
}
