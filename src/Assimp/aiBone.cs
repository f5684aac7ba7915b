using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    public struct aiBone
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public aiString Name;
            public uint NumWeights;
            public IntPtr Armature;
            public IntPtr Node;
            public IntPtr Weights;
            public aiMatrix4x4 OffsetMatrix;
        }

        /// <summary>The name of the node that moves the bone.</summary>
        public string Name { get; }
        public List<aiVertexWeight> Weights { get; }
        /// <summary>Transforms from mesh space to bone space in bind pose.</summary>
        public aiMatrix4x4 OffsetMatrix { get; }

        internal unsafe aiBone(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Name = n->Name.ToString();
            Weights = Marshalling.Copy<aiVertexWeight>(n->Weights, n->NumWeights);
            OffsetMatrix = n->OffsetMatrix;
        }
    }
}
