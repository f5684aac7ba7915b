/*
 * Exposes a scene object's enabled, active, grab, use and touch flags by forwarding each property
 * to the VarwinObject found under its VarwinObjectDescriptor.
 */
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.SquareSkyscraperEntrance_f36fd9579d42451990f29b4ea845fb3e
{
	public class SquareSkyscraperEntranceWrapper : Wrapper
	{
		public SquareSkyscraperEntranceWrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true also searches inactive children, so the lookup still finds the
			// component when its GameObject is disabled.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}

		/// <summary>
		/// Each getter and setter goes straight to the child component without caching, so values
		/// always match its current state.
		/// </summary>
		public bool IsObjectEnabled {
			get { return VarwinObject_0.IsObjectEnabled; }
			set { VarwinObject_0.IsObjectEnabled = value; }
		}
		
		public bool IsObjectActive {
			get { return VarwinObject_0.IsObjectActive; }
			set { VarwinObject_0.IsObjectActive = value; }
		}
		
		public bool GrabEnabled {
			get { return VarwinObject_0.GrabEnabled; }
			set { VarwinObject_0.GrabEnabled = value; }
		}
		
		public bool UseEnabled {
			get { return VarwinObject_0.UseEnabled; }
			set { VarwinObject_0.UseEnabled = value; }
		}
		
		public bool TouchEnabled {
			get { return VarwinObject_0.TouchEnabled; }
			set { VarwinObject_0.TouchEnabled = value; }
		}
	}
}
