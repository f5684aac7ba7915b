/*
 * Wraps a scene GameObject so that its descriptor and the first VarwinObject beneath it are
 * reached through one object, with five flags passed straight through to that VarwinObject.
 */
#pragma warning disable

using System;
using Varwin;
using Varwin.Public;
using UnityEngine;
using Object = UnityEngine.Object;


namespace Varwin.Types.HouseRoof1_1409ae7af8ad45798cef16b1c127a6f8
{
    public class HouseRoof1Wrapper : Wrapper
    {
        public HouseRoof1Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true also searches inactive children, so a disabled child is still found; if
			// none exists, VarwinObject_0 stays null and the properties below throw.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
			
        }
        
        
        	/// <summary>
        	/// These properties keep no state of their own, so each read or write acts on
        	/// VarwinObject_0 at the moment of the call.
        	/// </summary>
        	public bool IsObjectEnabled { get => VarwinObject_0.IsObjectEnabled; set => VarwinObject_0.IsObjectEnabled = value; }
			public bool IsObjectActive { get => VarwinObject_0.IsObjectActive; set => VarwinObject_0.IsObjectActive = value; }
			public bool GrabEnabled { get => VarwinObject_0.GrabEnabled; set => VarwinObject_0.GrabEnabled = value; }
			public bool UseEnabled { get => VarwinObject_0.UseEnabled; set => VarwinObject_0.UseEnabled = value; }
			public bool TouchEnabled { get => VarwinObject_0.TouchEnabled; set => VarwinObject_0.TouchEnabled = value; }
			
    }
}
