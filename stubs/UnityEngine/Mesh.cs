// Stand-in of Unity's Mesh: vertex and index data with bounds (the Assimp part fills it).
namespace UnityEngine
{
    public sealed partial class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];

        public Vector3[] normals { get; set; } = new Vector3[0];

        public int[] triangles { get; set; } = new int[0];

        public Bounds bounds { get; set; }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0)
            {
                bounds = default;
                return;
            }

            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices)
            {
                b.Encapsulate(v);
            }

            bounds = b;
        }

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            triangles = new int[0];
            bounds = default;
        }
    }
}
