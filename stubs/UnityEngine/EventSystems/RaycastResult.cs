// Stand-in of Unity's UnityEngine.EventSystems.RaycastResult: one graphic found under the pointer.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
        public int index;
        public int depth;
        public int sortingOrder;
        public Vector3 worldPosition;
        public Vector2 screenPosition;

        public bool isValid => gameObject != null;

        public void Clear()
        {
            this = default;
        }
    }
}
