/*
 * Exposes one object's enabled, active, grab, use and touch flags by passing each property read
 * and write straight to a single VarwinObject located once when the wrapper is built.
 */
using System;
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.BusStop_3c11efb2a52743b6b6cb95c729255783
{
    public class BusStopWrapper : Wrapper
    {
        public BusStopWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The true argument lets the search include inactive children, so the object is found
            // even while hidden; the descriptor itself is searched too, and the first match is
            // kept for all properties.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        
        /// <summary>
        /// Keeps no copy of the flag, so a value set elsewhere on the VarwinObject is seen here at
        /// once.
        /// </summary>
        public Boolean IsObjectEnabled
        {
            get
            {
                return this.VarwinObject_0.IsObjectEnabled;
            }
            set 
            {
                this.VarwinObject_0.IsObjectEnabled = value;
            }
        }
        
        public Boolean IsObjectActive
        {
            get
            {
                return this.VarwinObject_0.IsObjectActive;
            }
            set 
            {
                this.VarwinObject_0.IsObjectActive = value;
            }
        }
        
        public Boolean GrabEnabled
        {
            get
            {
                return this.VarwinObject_0.GrabEnabled;
            }
            set 
            {
                this.VarwinObject_0.GrabEnabled = value;
            }
        }
        
        public Boolean UseEnabled
        {
            get
            {
                return this.VarwinObject_0.UseEnabled;
            }
            set 
            {
                this.VarwinObject_0.UseEnabled = value;
            }
        }
        
        public Boolean TouchEnabled
        {
            get
            {
                return this.VarwinObject_0.TouchEnabled;
            }
            set 
            {
                this.VarwinObject_0.TouchEnabled = value;
            }
        }
    }
}
