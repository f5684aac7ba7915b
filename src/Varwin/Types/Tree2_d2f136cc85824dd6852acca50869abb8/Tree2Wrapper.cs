/*
 * Lets a scene object's enabled, active, grab, use and touch flags be read and set through one
 * wrapper, with each property passing straight through to the VarwinObject found under the
 * object's descriptor.
 */
using Varwin.Public;
using UnityEngine;

namespace Varwin.Types.Tree2_d2f136cc85824dd6852acca50869abb8
{
public class Tree2Wrapper : global::Varwin.Wrapper
{
    public Tree2Wrapper(GameObject gameObject) : base (gameObject)
    {
        VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
        // Passing true also searches inactive children, so the lookup still finds the VarwinObject
        // when it starts disabled.
        VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
    }
    
        /// <summary>
        /// Each property below keeps no state of its own and only forwards to VarwinObject_0.
        /// </summary>
        public bool IsObjectEnabled
        {
            get => VarwinObject_0.IsObjectEnabled;
            set => VarwinObject_0.IsObjectEnabled = value;
        }
        
        public bool IsObjectActive
        {
            get => VarwinObject_0.IsObjectActive;
            set => VarwinObject_0.IsObjectActive = value;
        }
        
        public bool GrabEnabled
        {
            get => VarwinObject_0.GrabEnabled;
            set => VarwinObject_0.GrabEnabled = value;
        }
        
        public bool UseEnabled
        {
            get => VarwinObject_0.UseEnabled;
            set => VarwinObject_0.UseEnabled = value;
        }
        
        public bool TouchEnabled
        {
            get => VarwinObject_0.TouchEnabled;
            set => VarwinObject_0.TouchEnabled = value;
        }
}
}
