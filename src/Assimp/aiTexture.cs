using System;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>
    /// An embedded texture: with Height 0 the Data is a compressed image file of Width bytes,
    /// otherwise Width x Height texels of four bytes in b, g, r, a order.
    /// </summary>
    public struct aiTexture
    {
        [StructLayout(LayoutKind.Sequential)]
        private unsafe struct Native
        {
            public uint Width;
            public uint Height;
            public fixed byte FormatHint[9];
            public IntPtr Data;
            public aiString Filename;
        }

        public int Width { get; }
        public int Height { get; }
        public byte[] Data { get; }
        public string Filename { get; }

        internal unsafe aiTexture(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Width = (int)n->Width;
            Height = (int)n->Height;
            Data = new ReadOnlySpan<byte>((void*)n->Data, Height == 0 ? Width : Width * Height * 4).ToArray();
            Filename = n->Filename.ToString();
        }
    }
}
