/*
 * Computes where an object should sit under the mouse. A ray is cast from the main camera through
 * the mouse position. If it hits, the hit point is shifted so the object's collider meets the
 * surface rather than its center. The camera is taken from Camera.main on first use and cached, or
 * can be assigned.
 */
using System.Linq;
using UnityEngine;
using Evvavo.Domain;

namespace Evvavo.DesktopEditor
{
    public static class ObjectPlacingHelper
    {
        private const float RayLength = 50.0f;

        private static Camera _mainCam;

        public static Camera MainCam
        {
            get
            {
                // Unity's overloaded equality also counts a destroyed camera as null, so it is
                // fetched again.
                if (_mainCam == null)
                {
                    _mainCam = Camera.main;
                }

                return _mainCam;
            }
            set => _mainCam = value;
        }

        public static Vector3 GetCoordsForGameObject(GameObject go)
        {
            Vector3 newCoords = default;
            Ray ray = GetMouseRay();
            Transform goTransform = go.transform;
            Vector3 originalPosition = goTransform.position;

            // The object is moved 50 units along the ray before the raycast runs.
            goTransform.position = ray.origin + ray.direction * RayLength;
            Collider coll = go.GetComponent<Collider>();
            // The mask covers every layer except Ignore Raycast. With no hit the result is
            // Vector3.zero.
            if (!Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, ~Physics.IgnoreRaycastLayer)) return newCoords;
            
            if (!coll)
            {
                return hit.point;
            }

            Bounds collBounds = coll.bounds;
            // The largest bounds dimension sets how far the object is lifted along the surface
            // normal. Example: size (1, 2, 0.5) gives 2 units above a floor hit.
            var extent = Mathf.Max(collBounds.size.x, collBounds.size.y, collBounds.size.z);

            goTransform.position = hit.point + hit.normal * extent;

            // The collider point nearest the hit and its offset from the bounds center give a
            // center position whose nearest surface point lies on the hit. Example: a 1-unit cube
            // lifted to (0,1,0) over a floor hit at the origin has closest point (0,0.5,0), so the
            // result is (0,0.5,0).
            Vector3 collPoint = coll.ClosestPoint(hit.point);
            newCoords = hit.point - (collPoint - coll.bounds.center);
            goTransform.position = originalPosition;

            return newCoords;
        }

        private static Ray GetMouseRay()
        {
            Ray ray = default;

            if (!MainCam) return ray;

            ray = MainCam.ScreenPointToRay(Input.mousePosition);
            return ray;
        }
    }
}
