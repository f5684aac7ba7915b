/*
 * Exposes a roof object's enabled, active, grab, use and touch flags by forwarding each property
 * read and write to one VarwinObject component. The constructor looks that component up once under
 * the object's VarwinObjectDescriptor and stores it. Each property then goes straight to the
 * stored component, so the wrapper keeps no flag values of its own.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading.Tasks;
using global::Varwin;
using global::UnityEngine;
using global::Varwin.Public;

namespace Varwin.Types.Roof_2bfa8c0d348f4badbdf4a19f92abdb25
{
    public class RoofWrapper : Wrapper
    {
        public RoofWrapper(UnityEngine.GameObject gameObject) : base (gameObject) 
        {
            // The GameObject must carry a VarwinObjectDescriptor, since the next lookup runs on
            // it.
            this.VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the component is found even if its
            // GameObject is disabled; the first match is kept.
            this.VarwinObject_0 = this.VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }
        public bool IsObjectEnabled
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
        public bool IsObjectActive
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
        public bool GrabEnabled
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
        public bool UseEnabled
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
        public bool TouchEnabled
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
