using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.OfficeBasement_d0d085f9c1b34cb88b9ed3ab14d98fb3
{
    /// <summary>
    /// Thin adapter the visual logic editor binds to; every property forwards to one VarwinObject
    /// found once at construction, so the wrapper holds no state of its own.
    /// </summary>
    public class OfficeBasementWrapper: global::Varwin.Wrapper
    {
        public OfficeBasementWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the lookup still succeeds when the
            // object starts hidden. If no descriptor or VarwinObject exists, construction or the
            // first property access fails with a null reference.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// Изменение состояния объекта (видимость + обработка логики)
        /// </summary>
        public bool IsObjectEnabled
        {
            // Unlike IsObjectActive, this also stops the object's logic, not just its visibility.
            get { return VarwinObject_0.IsObjectEnabled; }
            set { VarwinObject_0.IsObjectEnabled = value; }
        }

        /// <summary>
        /// Изменение видимости объекта и его дочерних объектов
        /// </summary>
        public bool IsObjectActive
        {
            get { return VarwinObject_0.IsObjectActive; }
            set { VarwinObject_0.IsObjectActive = value; }
        }

        /// <summary>
        /// Отключение/включение возможности захватывать объект
        /// </summary>
        public bool GrabEnabled
        {
            get { return VarwinObject_0.GrabEnabled; }
            set { VarwinObject_0.GrabEnabled = value; }
        }

        /// <summary>
        /// Отключение/включение возможности использовать объект
        /// </summary>
        public bool UseEnabled
        {
            get { return VarwinObject_0.UseEnabled; }
            set { VarwinObject_0.UseEnabled = value; }
        }

        /// <summary>
        /// Настройка возможности использовать объект для взаимодействия
        /// </summary>
        public bool TouchEnabled
        {
            get { return VarwinObject_0.TouchEnabled; }
            set { VarwinObject_0.TouchEnabled = value; }
        }
    }
}
