using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.CarTaxi_297770818d4146f8893ada9364ded7fe
{
    /// <summary>
    /// Wrapper over the first VarwinObject under the taxi's descriptor; every property reads and
    /// writes that one object, so the wrapper keeps no state of its own.
    /// </summary>
    public class CarTaxiWrapper : Wrapper
    {
        public CarTaxiWrapper(GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on the given GameObject itself.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search find a VarwinObject on an inactive child, so a taxi
            // built while switched off still gets one. If none is found, every property access
            // fails.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        
        /// <summary>
        /// Включен ли объект
        /// </summary>
        public bool IsObjectEnabled
        {
            get => VarwinObject_0.IsObjectEnabled;
            set => VarwinObject_0.IsObjectEnabled = value;
        }

        /// <summary>
        /// Активный ли объект
        /// </summary>
        public bool IsObjectActive
        {
            get => VarwinObject_0.IsObjectActive;
            set => VarwinObject_0.IsObjectActive = value;
        }

        /// <summary>
        /// Может ли пользователь взять объект в руку
        /// </summary>
        public bool GrabEnabled
        {
            get => VarwinObject_0.GrabEnabled;
            set => VarwinObject_0.GrabEnabled = value;
        }

        /// <summary>
        /// Может ли пользователь взаимодействовать с объектом
        /// </summary>
        public bool UseEnabled
        {
            get => VarwinObject_0.UseEnabled;
            set => VarwinObject_0.UseEnabled = value;
        }

        /// <summary>
        /// Может ли пользователь коснуться объекта
        /// </summary>
        public bool TouchEnabled
        {
            get => VarwinObject_0.TouchEnabled;
            set => VarwinObject_0.TouchEnabled = value;
        }
    }
}
