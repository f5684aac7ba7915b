namespace Varwin.Types.SquareSkyscraperRoof_61a631b74d7d47ef888d98c836ecd7a4
{
    /// <summary>
    /// Forwards each state flag to the VarwinObject under the descriptor, keeping no state of its
    /// own, so values always match the underlying object.
    /// </summary>
    public class SquareSkyscraperRoofWrapper : Wrapper
    {
        public SquareSkyscraperRoofWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
        {
            // The descriptor must sit on the same GameObject passed in; the lookup on the next
            // line depends on it.
            VarwinObjectDescriptor = gameObject.GetComponent<global::Varwin.Public.VarwinObjectDescriptor>();
            // Searches inactive children too (includeInactive true), so the object is found even
            // when hidden; every property below reads and writes it, so a missing component
            // surfaces later as a null reference on first access.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<global::Varwin.Public.VarwinObject>(true);

        }

        /// <summary>
        /// Describes whether the object is active
        /// </summary>
        public bool IsObjectEnabled { get => VarwinObject_0.IsObjectEnabled; set => VarwinObject_0.IsObjectEnabled = value; }

        /// <summary>
        /// Describes whether the object is enabled (if enabled in the hierarchy)
        /// </summary>
        public bool IsObjectActive { get => VarwinObject_0.IsObjectActive; set => VarwinObject_0.IsObjectActive = value; }

        /// <summary>
        /// Means whether it is possible to hold an object in VR
        /// </summary>
        public bool GrabEnabled { get => VarwinObject_0.GrabEnabled; set => VarwinObject_0.GrabEnabled = value; }

        /// <summary>
        /// Means whether it is possible to use an object in VR
        /// </summary>
        public bool UseEnabled { get => VarwinObject_0.UseEnabled; set => VarwinObject_0.UseEnabled = value; }

        /// <summary>
        /// Means whether it is possible to touch an object in VR
        /// </summary>
        public bool TouchEnabled { get => VarwinObject_0.TouchEnabled; set => VarwinObject_0.TouchEnabled = value; }

    } 
}
