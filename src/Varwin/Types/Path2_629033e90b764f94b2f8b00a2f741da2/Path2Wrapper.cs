/*
 * Exposes five on/off flags of a Varwin object on a scene GameObject by forwarding each property's
 * reads and writes to a VarwinObject component, which the constructor locates once and the
 * properties share.
 */
using Varwin;
using Varwin.Public;
using UnityEngine;

namespace Varwin.Types.Path2_629033e90b764f94b2f8b00a2f741da2
{
    public partial class Path2Wrapper : Wrapper
    {
        public Path2Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, so a VarwinObject under a
            // disabled child is still found; the first match is used.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// Each property here stores nothing itself; it reads and writes the located component
        /// directly.
        /// </summary>
        public bool IsObjectEnabled
        {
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
    }
}
