// Stand-in of Unity's SkinnedMeshRenderer: the mesh and the bones that deform it.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public bool updateWhenOffscreen { get; set; }
        public Transform[] bones { get; set; }
        public Transform rootBone { get; set; }
        public Mesh sharedMesh { get; set; }
    }
}
