/*
 * Exposes the enabled, active, grab, use and touch flags of a Varwin object under a game object's
 * descriptor, passing each read and write straight to it.
 */
namespace Varwin.Types.SMPropTether01_52c063b68a5048f8aa787903ca8e3cb3
{
    public class SMPropTether01Wrapper : Varwin.Wrapper
    {
        public SMPropTether01Wrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Runs after the descriptor lookup because the search starts from it; passing true
            // also finds a child that is inactive.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
        /// <summary>
        /// Keeps no state of its own; every property forwards to the child component found in the
        /// constructor.
        /// </summary>
        public bool IsObjectEnabled { get { return VarwinObject_0.IsObjectEnabled; } set { VarwinObject_0.IsObjectEnabled = value; }}
        public bool IsObjectActive { get { return VarwinObject_0.IsObjectActive; } set { VarwinObject_0.IsObjectActive = value; }}
        public bool GrabEnabled { get { return VarwinObject_0.GrabEnabled; } set { VarwinObject_0.GrabEnabled = value; }}
        public bool UseEnabled { get { return VarwinObject_0.UseEnabled; } set { VarwinObject_0.UseEnabled = value; }}
        public bool TouchEnabled { get { return VarwinObject_0.TouchEnabled; } set { VarwinObject_0.TouchEnabled = value; }}
    }
}
