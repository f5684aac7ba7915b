/*
 * Copies a native animation's name, tick rate and per-node channels into managed values; each
 * channel is read by aiNodeAnim's own constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    public struct aiAnimation
    {
        /// <summary>
        /// Duration is kept in the layout but not copied, because the fields after it must sit at
        /// their native offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public aiString Name;
            public double Duration;
            public double TicksPerSecond;
            public uint NumChannels;
            public IntPtr Channels;
        }

        public string Name { get; }
        public double TicksPerSecond { get; }
        /// <summary>One channel per animated node; empty when only meshes are animated.</summary>
        public List<aiNodeAnim> Channels { get; }

        internal unsafe aiAnimation(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Name = n->Name.ToString();
            TicksPerSecond = n->TicksPerSecond;
            // A missing or zero-length channel array becomes an empty list rather than null.
            Channels = Marshalling.Read(n->Channels, n->NumChannels, p => new aiNodeAnim(p)) ?? new List<aiNodeAnim>();
        }
    }
}
