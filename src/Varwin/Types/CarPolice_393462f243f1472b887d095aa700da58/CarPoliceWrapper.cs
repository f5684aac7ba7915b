/*
 * Wraps a car GameObject, finding its VarwinObject once at construction and passing the enabled,
 * active, grab, use and touch flags straight through to it.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.CarPolice_393462f243f1472b887d095aa700da58
{
    public class CarPoliceWrapper : Wrapper
    {
        public CarPoliceWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also searches inactive children, so the VarwinObject is found even when
            // its GameObject starts disabled.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// These properties store nothing themselves.
        /// </summary>
        public bool IsObjectEnabled { get => VarwinObject_0.IsObjectEnabled; set => VarwinObject_0.IsObjectEnabled = value; }
        public bool IsObjectActive { get => VarwinObject_0.IsObjectActive; set => VarwinObject_0.IsObjectActive = value; }
        public bool GrabEnabled { get => VarwinObject_0.GrabEnabled; set => VarwinObject_0.GrabEnabled = value; }
        public bool UseEnabled { get => VarwinObject_0.UseEnabled; set => VarwinObject_0.UseEnabled = value; }
        public bool TouchEnabled { get => VarwinObject_0.TouchEnabled; set => VarwinObject_0.TouchEnabled = value; }
    }
}
