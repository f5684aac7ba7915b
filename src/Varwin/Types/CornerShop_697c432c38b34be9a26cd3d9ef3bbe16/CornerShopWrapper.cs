/*
 * Exposes a shop object's interaction switches by forwarding each property to one VarwinObject
 * found under its descriptor. The constructor caches that component, so every getter and setter
 * reads and writes it directly.
 */
using Varwin.Public;
using UnityEngine;

namespace Varwin.Types.CornerShop_697c432c38b34be9a26cd3d9ef3bbe16
{
    /// <inheritdoc />
    public class CornerShopWrapper : Varwin.Wrapper
    {
        /// <inheritdoc />
        public CornerShopWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the component is found even while its
            // GameObject is disabled; if several exist, only the first is wrapped.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
        /// <summary>
        /// Reads and writes go straight through, so changes made elsewhere show here at once.
        /// </summary>
        public bool IsObjectEnabled
        {
            get => VarwinObject_0.IsObjectEnabled;
            set => VarwinObject_0.IsObjectEnabled = value;
        }
        public bool IsObjectActive
        {
            get => VarwinObject_0.IsObjectActive;
            set => VarwinObject_0.IsObjectActive = value;
        }
        public bool GrabEnabled
        {
            get => VarwinObject_0.GrabEnabled;
            set => VarwinObject_0.GrabEnabled = value;
        }
        public bool UseEnabled
        {
            get => VarwinObject_0.UseEnabled;
            set => VarwinObject_0.UseEnabled = value;
        }
        public bool TouchEnabled
        {
            get => VarwinObject_0.TouchEnabled;
            set => VarwinObject_0.TouchEnabled = value;
        }
    }
}
