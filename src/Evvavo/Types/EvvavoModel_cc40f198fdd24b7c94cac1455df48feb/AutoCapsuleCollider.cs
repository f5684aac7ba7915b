/*
 * Refits a capsule collider every frame to the bones of the skinned meshes under Root.
 * CalculateBounds gathers the descendants of each renderer's root bone and builds a world-space
 * box around their positions. UpdateCollider moves that box into Root's local space and derives
 * the capsule's center, height and radius from it. Toggle turns the per-frame refit and the
 * collider on or off together.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evvavo.Types.EvvavoModel_cc40f198fdd24b7c94cac1455df48feb
{
    public class AutoCapsuleCollider : MonoBehaviour
    {
        [SerializeField] private GameObject Root;
        [SerializeField] private CapsuleCollider Capsule;

        public bool IsTrigger
        {
            get => Capsule.isTrigger;
            set => Capsule.isTrigger = value;
        }

        private void Update()
        {
            var bounds = CalculateBounds(Root);
            UpdateCollider(Capsule, bounds, Root);
        }

        public void Toggle(bool isActive)
        {
            enabled = isActive;
            Capsule.enabled = isActive;
        }
        
        /// <summary>
        /// Returns an empty Bounds, with zero center and size, when Root is missing or no bones are
        /// found.
        /// </summary>
        private static Bounds CalculateBounds(GameObject gameObject)
        {
            var bonesTransforms = new List<Transform>();

            if (!gameObject)
            {
                return new Bounds();
            }
            
            foreach (var rawImage in gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                if (!rawImage)
                {
                    continue;
                }

                var rootBone = rawImage.rootBone;
                
                if (!rootBone)
                {
                    continue;
                }
                
                // The root bone itself is left out, so a root bone with no children adds nothing.
                var childs = rootBone.GetComponentsInChildren<Transform>().Where(x => x != rootBone);
                bonesTransforms.AddRange(childs);
            }

            var firstOrDefault = bonesTransforms.FirstOrDefault();

            if (!firstOrDefault)
            {
                return new Bounds();
            }

            // Starts as a zero-size box at the first bone, so that only bone positions are
            // enclosed and the origin is not.
            var bounds = new Bounds(firstOrDefault.position, Vector3.zero);

            foreach (var bonesTransform in bonesTransforms)
            {
                if (bonesTransform)
                {
                    bounds.Encapsulate(bonesTransform.position);
                }
            }

            return bounds;
        }
        
        private static void UpdateCollider(CapsuleCollider capsule, Bounds bounds, GameObject gameObject)
        {
            var min = gameObject.transform.InverseTransformPoint(bounds.min);
            var max = gameObject.transform.InverseTransformPoint(bounds.max);

            // InverseTransformPoint can swap which corner is smaller on an axis, so the corners
            // are re-sorted per component; for example, corners (1,0,2) and (-1,3,4) become min
            // (-1,0,2) and max (1,3,4).
            bounds.SetMinMax(Vector3.Min(min, max), Vector3.Max(min, max));
        
            capsule.center = bounds.center;
            // Height spans the full vertical size of the box.
            capsule.height = bounds.size.y;
            // Radius takes the larger horizontal half-size; extents x 0.3 and z 0.5 give radius
            // 0.5.
            capsule.radius = Mathf.Max(bounds.extents.x, bounds.extents.z);
        }
    }
}
