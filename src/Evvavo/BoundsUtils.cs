/*
 * Builds one world-space box around a set of objects by merging per-object boxes with Encapsulate.
 * Mesh boxes are converted from local space through ToWorld. Collider boxes are used as they are.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evvavo
{
    public static class BoundsUtils
    {
        /// <summary>
        /// The world bounds around the objects and their children: of their meshes' renderers and
        /// of their colliders, as asked. Objects with neither count as their positions.
        /// </summary>
        public static Bounds GetBounds(Transform[] transforms, bool considerRenderers, bool considerColliders)
        {
            var all = new List<Bounds>();
            foreach (Transform transform in transforms)
            {
                var own = new List<Bounds>();
                if (considerRenderers)
                {
                    foreach (MeshRenderer meshRenderer in transform.GetComponentsInChildren<MeshRenderer>())
                    {
                        Mesh mesh = meshRenderer.GetComponent<MeshFilter>()?.sharedMesh;
                        // Renderers that are disabled, or that lack a filter with a mesh, add
                        // nothing.
                        if (meshRenderer.enabled && mesh)
                        {
                            own.Add(ToWorld(mesh.bounds, meshRenderer.transform));
                        }
                    }
                }

                if (considerColliders)
                {
                    foreach (Collider collider in transform.GetComponentsInChildren<Collider>())
                    {
                        // Collider.bounds is already in world space, so it needs no conversion.
                        own.Add(collider.bounds);
                    }
                }

                all.AddRange(own.Count > 0 ? own : new List<Bounds> { new Bounds(transform.position, Vector3.zero) });
            }

            // Only an empty transforms array reaches this, because each object adds at least one
            // box.
            if (all.Count == 0)
            {
                return new Bounds();
            }

            // Starting from the first box keeps the origin out of the result.
            Bounds bounds = all[0];
            foreach (Bounds other in all)
            {
                bounds.Encapsulate(other);
            }

            return bounds;
        }

        private static Bounds ToWorld(Bounds local, Transform transform)
        {
            var bounds = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                // Bits 0, 1 and 2 of i pick the sign on each axis, so i = 5 gives (1, -1, 1).
                // Transforming all eight corners makes the box enclose the mesh after rotation.
                var corner = new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1);
                bounds.Encapsulate(transform.TransformPoint(local.center + Vector3.Scale(local.extents, corner)));
            }

            return bounds;
        }
    }
}
