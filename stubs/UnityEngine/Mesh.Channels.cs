// Stand-in of Unity's Mesh (continued): submeshes, vertex channels and skinning data.
using System.Collections.Generic;
using System.Linq;
using Unity.Collections;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public sealed partial class Mesh
    {
        private readonly List<int[]> m_subMeshes = new List<int[]> { new int[0] };
        private readonly Vector3[][] m_uvs = new Vector3[8][];
        private byte[] m_bonesPerVertex = new byte[0];
        private BoneWeight1[] m_boneWeights = new BoneWeight1[0];

        public IndexFormat indexFormat { get; set; }

        public Color[] colors { get; set; } = new Color[0];

        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];

        public int vertexCount => vertices.Length;

        /// <summary>Growing adds empty submeshes, shrinking drops the last ones.</summary>
        public int subMeshCount
        {
            get => m_subMeshes.Count;
            set
            {
                while (m_subMeshes.Count > value)
                    m_subMeshes.RemoveAt(m_subMeshes.Count - 1);
                while (m_subMeshes.Count < value)
                    m_subMeshes.Add(new int[0]);
                triangles = m_subMeshes.SelectMany(s => s).ToArray();
            }
        }

        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();

        public void SetNormals(List<Vector3> inNormals) => normals = inNormals.ToArray();

        public void SetUVs(int channel, List<Vector3> uvs) => m_uvs[channel] = uvs.ToArray();

        /// <summary>
        /// The list is appended to here without being cleared first, unlike Unity, which replaces
        /// the list's contents; an unset channel adds nothing.
        /// </summary>
        public void GetUVs(int channel, List<Vector3> uvs) => uvs.AddRange(m_uvs[channel] ?? new Vector3[0]);

        public void SetColors(List<Color> inColors) => colors = inColors.ToArray();

        /// <summary>Sets one submesh's indices; triangles then lists every submesh's in order, and the bounds are recalculated, as the engine does.</summary>
        public void SetIndices(List<int> indices, MeshTopology topology, int submesh)
        {
            // The topology argument is ignored and only the indices are stored, whereas Unity
            // keeps each submesh's topology.
            m_subMeshes[submesh] = indices.ToArray();
            triangles = m_subMeshes.SelectMany(s => s).ToArray();
            RecalculateBounds();
        }

        public int[] GetIndices(int submesh) => (int[])m_subMeshes[submesh].Clone();

        /// <summary>Each vertex normal is the normalized sum of its triangles' normals (clockwise front faces).</summary>
        public void RecalculateNormals()
        {
            var sums = new Vector3[vertices.Length];
            for (int i = 0; i + 2 < triangles.Length; i += 3)
            {
                int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
                var normal = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
                sums[a] += normal;
                sums[b] += normal;
                sums[c] += normal;
            }

            normals = sums.Select(n => n.normalized).ToArray();
        }

        /// <summary>Tangents only feed shading, which the stand-in does not do.</summary>
        public void RecalculateTangents()
        {
        }

        public void SetBoneWeights(NativeArray<byte> bonesPerVertex, NativeArray<BoneWeight1> weights)
        {
            m_bonesPerVertex = bonesPerVertex.ToArray();
            m_boneWeights = weights.ToArray();
        }

        public NativeArray<byte> GetBonesPerVertex() => new NativeArray<byte>(m_bonesPerVertex, Allocator.Temp);

        public NativeArray<BoneWeight1> GetAllBoneWeights() => new NativeArray<BoneWeight1>(m_boneWeights, Allocator.Temp);
    }
}
