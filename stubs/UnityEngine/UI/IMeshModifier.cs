// Stand-in of Unity's UnityEngine.UI.IMeshModifier.
namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(Mesh mesh);

        void ModifyMesh(VertexHelper verts);
    }
}
