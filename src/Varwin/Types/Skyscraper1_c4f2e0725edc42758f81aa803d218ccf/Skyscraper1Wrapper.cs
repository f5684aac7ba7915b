/*
 * Exposes a Skyscraper1 object's enabled, active, grab, use and touch flags through the first
 * VarwinObject found beneath its descriptor.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.Skyscraper1_c4f2e0725edc42758f81aa803d218ccf
{
    public class Skyscraper1Wrapper : Wrapper
    {
        public Skyscraper1Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also searches inactive children, so the component is found even while
            // that part is disabled.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// Each property passes reads and writes straight to VarwinObject_0; the wrapper keeps no
        /// copy of these flags.
        /// </summary>
        public bool IsObjectEnabled { get => VarwinObject_0.IsObjectEnabled; set => VarwinObject_0.IsObjectEnabled = value; }
        public bool IsObjectActive { get => VarwinObject_0.IsObjectActive; set => VarwinObject_0.IsObjectActive = value; }
        public bool GrabEnabled { get => VarwinObject_0.GrabEnabled; set => VarwinObject_0.GrabEnabled = value; }
        public bool UseEnabled { get => VarwinObject_0.UseEnabled; set => VarwinObject_0.UseEnabled = value; }
        public bool TouchEnabled { get => VarwinObject_0.TouchEnabled; set => VarwinObject_0.TouchEnabled = value; }
    }
}
