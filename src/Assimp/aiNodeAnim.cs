using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// The keys of one animated node; a key list is empty, not null, when the channel has none.
    /// </summary>
    public struct aiNodeAnim
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public aiString NodeName;
            public uint NumPositionKeys;
            public IntPtr PositionKeys;
            public uint NumRotationKeys;
            public IntPtr RotationKeys;
            public uint NumScalingKeys;
            public IntPtr ScalingKeys;
        }

        /// <summary>The name of the animated node.</summary>
        public string Name { get; }
        public List<aiVectorKey> PositionKeys { get; }
        public List<aiQuatKey> RotationKeys { get; }
        public List<aiVectorKey> ScaleKeys { get; }

        internal unsafe aiNodeAnim(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Name = n->NodeName.ToString();
            PositionKeys = Marshalling.Copy<aiVectorKey>(n->PositionKeys, n->NumPositionKeys) ?? new List<aiVectorKey>();
            RotationKeys = Marshalling.Copy<aiQuatKey>(n->RotationKeys, n->NumRotationKeys) ?? new List<aiQuatKey>();
            ScaleKeys = Marshalling.Copy<aiVectorKey>(n->ScalingKeys, n->NumScalingKeys) ?? new List<aiVectorKey>();
        }
    }
}
