/*
 * Exposes the enabled, active, grab, use and touch flags of a VarwinObject found beneath the
 * wrapped GameObject, forwarding each read and write directly to it with no local state. The
 * constructor sets VarwinObject_0, which every property relies on.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.SquareSkyscraperFloor_71266b43da4e442391f460aac22658a5
{
    public class SquareSkyscraperFloorWrapper : Wrapper
    {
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
        
        public SquareSkyscraperFloorWrapper(GameObject gameObject): base(gameObject)
        {
            // The GameObject must carry a VarwinObjectDescriptor, because the next line searches
            // from it.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the VarwinObject is found even when it
            // sits on a disabled child.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
