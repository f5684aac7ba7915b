/*
 * Sizes and centres the BoxCollider to match a RectTransform whenever its dimensions change or the
 * component is enabled, then raises RectSizeChanged with the rect's sizeDelta. By default it
 * measures its own transform, or the override transform when one is assigned. BackFaceSizer and
 * UIButton rely on this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace SupportLibrary.UILibrary
{
    [RequireComponent(typeof(BoxCollider), typeof(RectTransform))]
    public class RectCollider : UIBehaviour
    {
        [SerializeField]
        private RectTransform _overrideTransform;

        private BoxCollider _boxCollider;
        /// <summary>
        /// Looks up the collider on first use and reuses it afterwards.
        /// </summary>
        private BoxCollider BoxCollider => _boxCollider ?? (_boxCollider = GetComponent<BoxCollider>());
        private RectTransform ThisRect => _overrideTransform ? _overrideTransform : (RectTransform)transform;

        protected override void OnEnable()
        {
            base.OnEnable();
            // Applies the sizing on enable as well, without waiting for a dimension change.
            OnRectTransformDimensionsChange();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            var rect = ThisRect.rect;
            var pivot = ThisRect.pivot;
            var size = rect.size;

            // Moves the centre from the pivot to the middle of the rect. For example, a pivot of
            // (0, 0) and a size of 100×50 give a centre of (50, 25, 0).
            var colliderCenter = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f);
            // The collider's existing depth (z) is kept.
            BoxCollider.size = new Vector3(size.x, size.y, BoxCollider.size.z);
            BoxCollider.center = colliderCenter;
            // Passes sizeDelta rather than rect.size, and the two differ when the anchors are
            // stretched.
            RectSizeChanged?.Invoke(ThisRect.sizeDelta);
        }

        public event EventDelegate.Vector2EventHandler RectSizeChanged;
    }
}
