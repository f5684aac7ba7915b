/*
 * Exposes five on/off switches of a scene object by passing each property read and write to the
 * VarwinObject component found under the object's VarwinObjectDescriptor when the wrapper is
 * built.
 */
using Varwin;
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.CarAmbulance_685e685fce6c4b9da2c095b9729a22d4 {
    public class CarAmbulanceWrapper : Wrapper
    {

        public CarAmbulanceWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on the given GameObject itself, because its children are
            // searched next.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();

            // Passing true includes inactive children, so the component is found even while its
            // object is disabled.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        public bool IsObjectEnabled
        {
            // Nothing is cached here, so each read and write goes straight to the component.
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

    } // End of CarAmbulanceWrapper class

} // End of Varwin.Types.CarAmbulance_685e685fce6c4b9da2c095b9729a22d4 namespace
