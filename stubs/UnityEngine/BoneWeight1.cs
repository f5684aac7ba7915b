// Stand-in of Unity's BoneWeight1: one bone influence on a vertex.
namespace UnityEngine
{
    public struct BoneWeight1
    {
        public int boneIndex;
        public float weight;
    }
}
