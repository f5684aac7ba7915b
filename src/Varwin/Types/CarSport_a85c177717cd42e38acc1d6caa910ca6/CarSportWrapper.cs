/*
 * Exposes a car object's enabled, active, grab, use and touch flags as properties that read and
 * write straight through to one VarwinObject beneath its descriptor, which the constructor
 * resolves once.
 */
using Varwin.Public;using UnityEngine;
using Varwin;

namespace Varwin.Types.CarSport_a85c177717cd42e38acc1d6caa910ca6
{
    public class CarSportWrapper : global::Varwin.Wrapper
    {
        public CarSportWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on this same GameObject, or the child lookup below fails.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets inactive children match; the first match is kept, and if none
            // exists every property access throws.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }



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
