/*
 * Exposes a building object's enabled, active, grab, use and touch flags by forwarding each read
 * and write to one VarwinObject found when the wrapper is built.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Building2_118c639a0dd04bcca29f46a466c11478
{
    public class Building2Wrapper : Wrapper
    {
        public Building2Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, so a disabled object is
            // still found; only the first match is kept.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        /// <summary>
        /// These properties store nothing themselves; every read and write goes straight to that
        /// VarwinObject.
        /// </summary>
        public bool IsObjectEnabled
        {
            get { return VarwinObject_0.IsObjectEnabled; }
            set { VarwinObject_0.IsObjectEnabled = value; }
        }
        public bool IsObjectActive
        {
            get { return VarwinObject_0.IsObjectActive; }
            set { VarwinObject_0.IsObjectActive = value; }
        }
        public bool GrabEnabled
        {
            get { return VarwinObject_0.GrabEnabled; }
            set { VarwinObject_0.GrabEnabled = value; }
        }
        public bool UseEnabled
        {
            get { return VarwinObject_0.UseEnabled; }
            set { VarwinObject_0.UseEnabled = value; }
        }
        public bool TouchEnabled
        {
            get { return VarwinObject_0.TouchEnabled; }
            set { VarwinObject_0.TouchEnabled = value; }
        }
    }
}
