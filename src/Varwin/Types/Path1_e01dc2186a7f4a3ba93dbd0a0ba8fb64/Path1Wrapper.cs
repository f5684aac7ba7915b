/*
 * Exposes one scene object's enabled, active, grab, use and touch flags through a single wrapper.
 * The constructor finds the descriptor and its VarwinObject once, and every property then forwards
 * to that stored component.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Path1_e01dc2186a7f4a3ba93dbd0a0ba8fb64
{
    public class Path1Wrapper : Wrapper
    {
        public Path1Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the lookup still succeeds when the
            // object starts disabled.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        
        /// <summary>
        /// Getters and setters hold no state of their own, so reads always reflect the component's
        /// current value.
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
