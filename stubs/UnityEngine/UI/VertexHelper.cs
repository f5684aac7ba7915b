// Stand-in of Unity's UnityEngine.UI.VertexHelper: vertex and index lists a graphic's mesh is built from (the mesh keeps positions only).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Vertices = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public VertexHelper()
        {
        }

        public VertexHelper(Mesh m)
        {
            foreach (var position in m.vertices)
            {
                m_Vertices.Add(new UIVertex { position = position, color = new Color32(255, 255, 255, 255) });
            }

            m_Indices.AddRange(m.triangles);
        }

        public void Clear()
        {
            m_Vertices.Clear();
            m_Indices.Clear();
        }

        /// <summary>Copies the vertices out as a triangle list: three per triangle.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (var index in m_Indices)
            {
                stream.Add(m_Vertices[index]);
            }
        }

        /// <summary>Replaces the content by a triangle list: each vertex once, indices 0, 1, 2...</summary>
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            Clear();
            m_Vertices.AddRange(verts);
            for (var i = 0; i < verts.Count; i++)
            {
                m_Indices.Add(i);
            }
        }

        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.vertices = m_Vertices.ConvertAll(v => v.position).ToArray();
            mesh.triangles = m_Indices.ToArray();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
