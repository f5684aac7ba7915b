/*
 * Defines an empty rack object type and a wrapper that finds its instance among the game object's
 * components.
 */
using Varwin.Public;


namespace Varwin.Types.Rack2_dd00cae6d3fc4d58adf307d849cc7292 {
 public class Rack2 :VarwinObject{
    private void Start() {
    }

    private void Update() {
    }
	}

public partial class Rack2Wrapper : Wrapper
	{
		public Rack2 Rack1_1;
		public Rack2Wrapper(UnityEngine.GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Searches the descriptor's object and its children, inactive ones included, and casts
			// the first VarwinObject to Rack2, which throws if it is another type.
			Rack1_1 = (global::Varwin.Types.Rack2_dd00cae6d3fc4d58adf307d849cc7292.Rack2)VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
