/*
 * Exposes a wrapped game object's enabled, active, grab, use and touch flags by forwarding them to
 * one VarwinObject located at construction.
 */
namespace Varwin.Types.Barrier_5c382521fbf94587a27f66ba573f3461
{
    public class BarrierWrapper : Varwin.Wrapper
    {
        /// <summary>Initializes a new instance of the Varwin.Wrapper class to a specified UnityEngine.GameObject.</summary>
        /// <param name="gameObject">UnityEngine.GameObject to wrap.</param>
        public BarrierWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true includes inactive children, so a disabled child is still found; the
            // first match is used.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }

        /// <summary>
        /// These properties forward reads and writes without caching, so they always reflect the
        /// object's current state.
        /// </summary>
        public bool IsObjectEnabled { get { return VarwinObject_0.IsObjectEnabled; } set { VarwinObject_0.IsObjectEnabled = value; } }
        public bool IsObjectActive { get { return VarwinObject_0.IsObjectActive; } set { VarwinObject_0.IsObjectActive = value; } }
        public bool GrabEnabled { get { return VarwinObject_0.GrabEnabled; } set { VarwinObject_0.GrabEnabled = value; } }
        public bool UseEnabled { get { return VarwinObject_0.UseEnabled; } set { VarwinObject_0.UseEnabled = value; } }
        public bool TouchEnabled { get { return VarwinObject_0.TouchEnabled; } set { VarwinObject_0.TouchEnabled = value; } }
    }
}
