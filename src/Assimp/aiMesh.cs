/*
 * Copies one native mesh into managed lists: positions, normals, faces, bones, the material index,
 * and eight colour and texture-coordinate channels. Every per-vertex array is read with
 * NumVertices entries. An absent array stays null, so GetColors and GetUV return null for unused
 * channels. Tangents, bitangents, primitive types and UV component counts exist in the layout only
 * to keep later fields at their offsets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Assimp
{
    public struct aiMesh
    {
        /// <summary>
        /// Each fixed ulong array holds eight native 64-bit pointers; they are cast to IntPtr when
        /// read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private unsafe struct Native
        {
            public uint PrimitiveTypes;
            public uint NumVertices;
            public uint NumFaces;
            public IntPtr Vertices;
            public IntPtr Normals;
            public IntPtr Tangents;
            public IntPtr Bitangents;
            public fixed ulong Colors[8];
            public fixed ulong TextureCoords[8];
            public fixed uint NumUVComponents[8];
            public IntPtr Faces;
            public uint NumBones;
            public IntPtr Bones;
            public uint MaterialIndex;
            public aiString Name;
        }

        private readonly List<Color>[] _colors;
        private readonly List<Vector3>[] _uvs;

        public string Name { get; }
        public List<aiVector3D> Vertices { get; }
        public List<aiVector3D> Normals { get; }
        public List<aiFace> Faces { get; }
        public List<aiBone> Bones { get; }
        public int MaterialIndex { get; }

        internal unsafe aiMesh(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Name = n->Name.ToString();
            Vertices = Marshalling.Copy<aiVector3D>(n->Vertices, n->NumVertices);
            Normals = Marshalling.Copy<aiVector3D>(n->Normals, n->NumVertices);
            // Faces sit inline in native memory: an index count padded to pointer size, then the
            // index pointer, hence the stride of two pointers.
            Faces = Marshalling.Read(n->Faces, n->NumFaces, p => new aiFace(p), 2 * IntPtr.Size);
            Bones = Marshalling.Read(n->Bones, n->NumBones, p => new aiBone(p));
            MaterialIndex = (int)n->MaterialIndex;
            _colors = new List<Color>[8];
            _uvs = new List<Vector3>[8];
            // Eight matches the fixed arrays, so GetColors and GetUV accept channels 0 to 7 only;
            // any other channel throws.
            for (int i = 0; i < 8; i++)
            {
                _colors[i] = Marshalling.Copy<aiColor4D>((IntPtr)n->Colors[i], n->NumVertices)?.ConvertAll(c => (Color)c);
                // Texture coordinates keep all three components as Vector3 whatever
                // NumUVComponents says.
                _uvs[i] = Marshalling.Copy<aiVector3D>((IntPtr)n->TextureCoords[i], n->NumVertices)?.ConvertAll(v => (Vector3)v);
            }
        }

        /// <summary>The vertex colours of one channel, or null when the mesh has none there.</summary>
        public List<Color> GetColors(int channel) => _colors[channel];

        /// <summary>The texture coordinates of one channel, or null when the mesh has none there.</summary>
        public List<Vector3> GetUV(int channel) => _uvs[channel];
    }
}
