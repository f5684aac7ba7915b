/*
 * Exposes a rocket object's enabled, active, grab, use and touch switches by forwarding each
 * property read and write to one VarwinObject component. The constructor finds the
 * VarwinObjectDescriptor on the wrapped GameObject, then searches it and its children for a
 * VarwinObject. Every property then goes through that stored reference, so the lookup must succeed
 * before any flag is used.
 */
using System;
using UnityEngine;
using Varwin;
using Varwin.Public;
using Math = System.Math;
using Object = System.Object;

namespace Varwin.Types.SMVehRocket01_9db793af5c4d435893e7e42cea93a2e7
{
    public class SMVehRocket01Wrapper : Varwin.Wrapper
    {
        public SMVehRocket01Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, so the VarwinObject is still
            // found when it starts disabled in the scene.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// Доступно ли использование объекта (+ взаимодействие, перемещение)
        /// </summary>
        public bool IsObjectEnabled
        {
            get
            {
                // The wrapper stores no copy, so reads always show the VarwinObject's current
                // state.
                return VarwinObject_0.IsObjectEnabled;
            }
            set
            {
                VarwinObject_0.IsObjectEnabled = value;
            }
        }

        /// <summary>
        /// Активен ли объект в сцене
        /// </summary>
        public bool IsObjectActive
        {
            get
            {
                return VarwinObject_0.IsObjectActive;
            }
            set
            {
                // Writes pass straight through, so any side effects come from VarwinObject's own
                // setter.
                VarwinObject_0.IsObjectActive = value;
            }
        }

        /// <summary>
        /// Доступно ли перемещение объекта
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
        /// Доступно ли взаимодействие с объектом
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
        /// Доступно ли касание объекта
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
    }
}
