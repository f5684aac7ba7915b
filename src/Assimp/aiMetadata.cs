/*
 * Reads native metadata as two parallel lists of equal length. The keys come from an inline array
 * of native strings and the values from inline entries, which aiMetadataEntry interprets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// Key/value metadata; Keys[i] names Values[i].
    /// </summary>
    public struct aiMetadata
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public uint NumProperties;
            public IntPtr Keys;
            public IntPtr Values;
        }

        public List<string> Keys { get; }
        public List<aiMetadataEntry> Values { get; }

        internal unsafe aiMetadata(IntPtr ptr)
        {
            var n = (Native*)ptr;
            // Keys are stored inline as whole aiString structs, so the stride is sizeof(aiString)
            // and not a pointer. A missing array becomes an empty list.
            Keys = Marshalling.Read(n->Keys, n->NumProperties, p => ((aiString*)p)->ToString(), sizeof(aiString)) ?? new List<string>();
            // Each entry is a type code padded to pointer size followed by a value pointer, two
            // pointers wide.
            Values = Marshalling.Read(n->Values, n->NumProperties, p => new aiMetadataEntry(p), 2 * IntPtr.Size) ?? new List<aiMetadataEntry>();
        }
    }
}
