/*
 * Binds a scene GameObject to this wrapper by taking the VarwinObjectDescriptor from the
 * GameObject itself and the VarwinObject found from that descriptor downward.
 */
using UnityEngine;
using Varwin;
using Varwin.Types;
using Varwin.Public;

namespace Varwin.Types.SMVehLandingPodWater01_8499f880ec7d4c80b9f328d429af9933
{
    public class SMVehLandingPodWater01Wrapper : Wrapper 
    {
        public SMVehLandingPodWater01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true makes the search include inactive children, so a VarwinObject is still
            // found while its object is disabled.
            VarwinObject = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
