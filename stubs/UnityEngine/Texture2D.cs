// Stand-in of Unity's Texture2D: size, format and the raw pixel bytes (nothing is uploaded).
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private byte[] m_data;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            // Holds only the top level at 4 bytes a pixel; Unity's raw data also holds every mip
            // level when mipChain is true.
            m_data = new byte[width * height * 4];
        }

        public TextureFormat format { get; }

        public void LoadRawTextureData(IntPtr data, int size)
        {
            m_data = new byte[size];
            Marshal.Copy(data, m_data, 0, size);
        }

        public void LoadRawTextureData(byte[] data) => m_data = (byte[])data.Clone();

        public byte[] GetRawTextureData() => (byte[])m_data.Clone();

        public bool Reinitialize(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_data = new byte[width * height * 4];
            return true;
        }

        public void Apply()
        {
        }
    }
}
