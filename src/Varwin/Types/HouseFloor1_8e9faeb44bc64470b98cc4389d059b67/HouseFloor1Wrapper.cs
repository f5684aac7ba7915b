/*
 * Lets callers read and set five on/off switches of a scene object by passing each property
 * straight through to the VarwinObject found under the object's descriptor.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.HouseFloor1_8e9faeb44bc64470b98cc4389d059b67
{
    public class HouseFloor1Wrapper : Wrapper
    {
        public HouseFloor1Wrapper(GameObject gameObject) : base(gameObject)
        {
            // The GameObject must carry a VarwinObjectDescriptor, since the next line calls into
            // it.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children in the search, so a disabled VarwinObject is
            // still found; the descriptor's own GameObject is checked first.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// No value is cached here: each get and set reaches VarwinObject_0 directly, so the
        /// wrapper never falls out of sync with it.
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
