/*
 * Copies a node and, because each child is built through this same constructor, its entire
 * subtree; reading the root therefore reads the whole hierarchy. Parent is laid out but never
 * followed, so the recursion only goes downward.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    public struct aiNode
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public aiString Name;
            public aiMatrix4x4 Transformation;
            public IntPtr Parent;
            public uint NumChildren;
            public IntPtr Children;
            public uint NumMeshes;
            public IntPtr Meshes;
        }

        public string Name { get; }
        /// <summary>Transform relative to the parent node.</summary>
        public aiMatrix4x4 Transform { get; }
        public List<aiNode> Children { get; }
        /// <summary>Indices into the scene's Meshes.</summary>
        public List<uint> MeshesIndices { get; }

        internal unsafe aiNode(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Name = n->Name.ToString();
            Transform = n->Transformation;
            // Children and MeshesIndices stay null, not empty, when the node has none, so callers
            // must check before iterating.
            Children = Marshalling.Read(n->Children, n->NumChildren, p => new aiNode(p));
            MeshesIndices = Marshalling.Copy<uint>(n->Meshes, n->NumMeshes);
        }
    }
}
