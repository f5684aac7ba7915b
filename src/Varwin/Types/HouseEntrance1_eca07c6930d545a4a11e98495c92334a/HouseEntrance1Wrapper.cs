/*
 * Gives scene logic the enabled, active, grab, use and touch flags of one object by forwarding
 * each property to the VarwinObject that the constructor caches. Later changes to that component
 * show up here.
 */
using Varwin;
using Varwin.Public;
using Object = UnityEngine.Object;
using UnityEngine;

namespace Varwin.Types.HouseEntrance1_eca07c6930d545a4a11e98495c92334a
{
    public class HouseEntrance1Wrapper : Wrapper
    {

        /// <summary>
        /// The descriptor comes from the root, and the child search also finds inactive children.
        /// If no VarwinObject is found, every property below throws on access.
        /// </summary>
        public HouseEntrance1Wrapper(GameObject gameObject) : base(gameObject) { VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>(); VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true); }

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
