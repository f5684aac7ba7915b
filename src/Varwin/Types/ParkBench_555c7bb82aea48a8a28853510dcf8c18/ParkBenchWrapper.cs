/*
 * Forwards an object's enabled, active, grab, use and touch flags to the VarwinObject found at
 * construction, so the wrapper keeps no flag state of its own.
 */
using UnityEngine;

namespace Varwin.Types.ParkBench_555c7bb82aea48a8a28853510dcf8c18
{
    public class ParkBenchWrapper : Wrapper
    {
        public bool IsObjectEnabled
        {
            get => VarwinObject.IsObjectEnabled;
            set => VarwinObject.IsObjectEnabled = value;
        }

        public bool IsObjectActive
        {
            get => VarwinObject.IsObjectActive;
            set => VarwinObject.IsObjectActive = value;
        }

        public bool GrabEnabled
        {
            get => VarwinObject.GrabEnabled;
            set => VarwinObject.GrabEnabled = value;
        }

        public bool UseEnabled
        {
            get => VarwinObject.UseEnabled;
            set => VarwinObject.UseEnabled = value;
        }

        public bool TouchEnabled
        {
            get => VarwinObject.TouchEnabled;
            set => VarwinObject.TouchEnabled = value;
        }

        public ParkBenchWrapper(GameObject gameObject) : base(gameObject)
        {
            // The gameObject must carry a VarwinObjectDescriptor, since the next lookup starts
            // from that component.
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, so the lookup still succeeds
            // while that part of the hierarchy is inactive.
            VarwinObject = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
    }
}
