/*
 * Exposes five boolean flags of one VarwinObject in a pole object's hierarchy through a wrapper.
 * The constructor locates that inner object once, and every property getter and setter then
 * forwards to it directly, with nothing cached here.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.LightPole_47ad1f094b9b49199c4bff3c874c372a
{
    /// <summary>
    /// Обертка для типа объекта.
    /// </summary>
    public class LightPoleWrapper : Varwin.Wrapper
    {
        public LightPoleWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor is read from the same GameObject that was passed to the base
            // constructor.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true lets the search include inactive children, and the descriptor's own
			// GameObject is searched first. If several match, the first one found is used. If none
			// exists, the result is null and every property below throws NullReferenceException.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        
		/// <summary>
        /// Определяет, включен ли объект.
        /// </summary>
        public bool IsObjectEnabled
        {
            get
            {
                // Reads go straight to the inner object, so they always reflect its current state.
                return VarwinObject_0.IsObjectEnabled;
            }
            set
            {
                VarwinObject_0.IsObjectEnabled = value;
            }
        }
		
		/// <summary>
        /// Определяет, активен ли объект.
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
        /// Определяет, включено ли взаимодействие "захват".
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
        /// Определяет, включено ли взаимодействие "использование".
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
        /// Определяет, включено ли взаимодействие "касание".
        /// </summary>
        public bool TouchEnabled
        {
            get
            {
                return VarwinObject_0.TouchEnabled;
            }
            set
            {
                // Like the other flags, the value is written straight through, so any change
                // reaches the inner object at once.
                VarwinObject_0.TouchEnabled = value;
            }
        }
    }
}
