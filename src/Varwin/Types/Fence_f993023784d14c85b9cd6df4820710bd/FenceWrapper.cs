using UnityEngine;
using Varwin;
using Varwin.Public;
using Varwin.Types;

namespace Varwin.Types.Fence_f993023784d14c85b9cd6df4820710bd
{
         ///<summary>
         ///Any interactable object
         ///</summary>
        public class FenceWrapper : Wrapper
        {

            /// <summary>
            /// Whether the object is enabled or not
            /// </summary>
            public bool IsObjectEnabled
            {
                get
                {
                    return VarwinObject_0.IsObjectEnabled;
                }
                set
                {
                    VarwinObject_0.IsObjectEnabled = value;
                }
            }


            /// <summary>
            /// Whether the object is active or not
            /// </summary>
            public bool IsObjectActive
            {
                get
                {
                    return VarwinObject_0.IsObjectActive;
                }
                set
                {
                    VarwinObject_0.IsObjectActive = value;
                }
            }


            /// <summary>
            /// If true you will be able to grab the object
            /// </summary>
            public bool GrabEnabled
            {
                get
                {
                    return VarwinObject_0.GrabEnabled;
                }
                set
                {
                    VarwinObject_0.GrabEnabled = value;
                }
            }


            /// <summary>
            /// If true you will be able to use the object
            /// </summary>
            public bool UseEnabled
            {
                get
                {
                    return VarwinObject_0.UseEnabled;
                }
                set
                {
                    VarwinObject_0.UseEnabled = value;
                }
            }


            /// <summary>
            /// If true you will be able to touch the object. The value is forwarded unchanged to
            /// VarwinObject_0, like the flags above.
            /// </summary>
            public bool TouchEnabled
            {
                get
                {
                    return VarwinObject_0.TouchEnabled;
                }
                set
                {
                    VarwinObject_0.TouchEnabled = value;
                }
            }



            /// <summary>
            /// The object is resolved once here and never re-resolved, so all properties keep
            /// acting on this same VarwinObject_0.
            /// </summary>
            public FenceWrapper(GameObject gameObject) : base(gameObject)
            {
                // This must run before the next line, which searches under this descriptor. If the
                // game object has no descriptor, the next line throws.
                VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();

                // The search includes inactive children (the true argument), so the lookup still
                // succeeds when the object starts hidden. If none is found, VarwinObject_0 stays
                // null and every property below throws when read or set.
                VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
            }

        }
}
