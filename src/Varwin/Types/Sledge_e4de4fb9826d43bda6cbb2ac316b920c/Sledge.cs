/*
 * Declares a Varwin object component with empty Start and Update hooks, and a wrapper that finds
 * that component through the object's descriptor.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Sledge_e4de4fb9826d43bda6cbb2ac316b920c {
	public class Sledge : VarwinObject {
		void Start() {
		}

		void Update() {
		}
	}

	public partial class SledgeWrapper : Wrapper {
		public Sledge Sledge_0;
		public SledgeWrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// The search includes inactive children, and the cast throws if the first VarwinObject
			// found is not a Sledge.
			this.Sledge_0 = (Sledge)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
