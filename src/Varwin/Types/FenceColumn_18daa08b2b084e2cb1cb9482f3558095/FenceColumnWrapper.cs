/*
 * Wraps a fence column's scene object and passes five runtime switches (enabled, active, grab,
 * use, touch) through to a single VarwinObject. The constructor must run first. It reads the
 * VarwinObjectDescriptor on the given object, then finds beneath it the VarwinObject that every
 * property reads and writes.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.FenceColumn_18daa08b2b084e2cb1cb9482f3558095
{
    public class FenceColumnWrapper : Wrapper
    {
        public FenceColumnWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, so the lookup still succeeds
            // when the column starts hidden. Unity's GetComponentInChildren also checks the
            // descriptor's own object before its children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary> Включен ли объект на сцене </summary>
        public bool IsObjectEnabled
        {
            get
            {
                // None of the properties keep a copy of their value; each get and set goes
                // directly to VarwinObject_0.
                return VarwinObject_0.IsObjectEnabled;
            }
            set
            {
                VarwinObject_0.IsObjectEnabled = value;
            }
        }

        /// <summary> Активен ли объект на сцене </summary>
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

        /// <summary> Доступность хвата объекта в рантайме </summary>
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

        /// <summary> Доступность использования объекта в рантайме </summary>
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

        /// <summary> Доступность прикосновений к объекту в рантайме </summary>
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

    }

}
