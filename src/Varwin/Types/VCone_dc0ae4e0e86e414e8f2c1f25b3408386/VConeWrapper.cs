/*
 * Wraps a cone game object, resolving its descriptor, first VarwinObject among children (inactive
 * included) and a name-matched network object once at construction.
 */
using System.Linq;

namespace Varwin.Types.VCone_dc0ae4e0e86e414e8f2c1f25b3408386
{
    public class VConeWrapper : Wrapper
    {
        public readonly Varwin.Public.VarwinObjectDescriptor VarwinObjectDescriptor;
        public readonly Varwin.Public.VarwinObject VarwinObject_0;
        public readonly Unity.Netcode.NetworkObject NetworkObject_0;

        public VConeWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
            // With no entry named "NetworkObject_0" the field stays null; a matching entry whose
            // component isn't a NetworkObject makes the cast throw.
            NetworkObject_0 = (Unity.Netcode.NetworkObject)VarwinObjectDescriptor.Components.FirstOrDefault(x => x.Name == "NetworkObject_0")?.Component;
        }
    }
}
