// Stand-in of Unity's UnityEngine.RectTransformUtility: screen points against a RectTransform's plane and rect.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// Casts the screen point through cam (straight along +z for an overlay canvas, cam null)
        /// onto the rectangle's plane; false when the ray runs parallel to it or points away.
        /// </summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            var ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            var normal = rect.rotation * Vector3.back;
            var denominator = Vector3.Dot(ray.direction, normal);
            var distance = Mathf.Abs(denominator) < 1e-6f ? -1f : Vector3.Dot(rect.position - ray.origin, normal) / denominator;
            if (distance < 0f)
            {
                return false;
            }

            worldPoint = ray.GetPoint(distance);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var worldPoint))
            {
                return false;
            }

            localPoint = rect.InverseTransformPoint(worldPoint);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var localPoint) && rect.rect.Contains(localPoint);
        }
    }
}
