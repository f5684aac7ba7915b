/*
 * Forwards five on/off flags (enabled, active, grab, use, touch) of a wrapped scene object to the
 * VarwinObject component located once at construction; reads and writes pass straight through.
 */
using Varwin.Public;
using Varwin;
using UnityEngine;

namespace Varwin.Types.SMPropCrate03_e09b0468774b4705af7a74196e504378
{
	public class SMPropCrate03Wrapper : Wrapper
	{
		public SMPropCrate03Wrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true lets the search include inactive children, so the component is found
			// even if the object starts disabled.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
		/// <summary>
		/// Nothing is cached here, so each get reflects the component's current value.
		/// </summary>
		public bool IsObjectEnabled {
			get
			{
				return VarwinObject_0.IsObjectEnabled;
			}
			set
			{
				VarwinObject_0.IsObjectEnabled = value;
			}
		}
		public bool IsObjectActive {
			get
			{
				return VarwinObject_0.IsObjectActive;
			}
			set
			{
				VarwinObject_0.IsObjectActive = value;
			}
		}
		public bool GrabEnabled {
			get
			{
				return VarwinObject_0.GrabEnabled;
			}
			set
			{
				VarwinObject_0.GrabEnabled = value;
			}
		}
		public bool UseEnabled {
			get
			{
				return VarwinObject_0.UseEnabled;
			}
			set
			{
				VarwinObject_0.UseEnabled = value;
			}
		}
		public bool TouchEnabled {
			get
			{
				return VarwinObject_0.TouchEnabled;
			}
			set
			{
				VarwinObject_0.TouchEnabled = value;
			}
		}
	}
}
