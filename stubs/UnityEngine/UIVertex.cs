// Stand-in of Unity's UnityEngine.UIVertex (namespace UnityEngine in Unity).
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}
