using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// One material key with its raw value; the typed getters return null when the value is not
    /// of that kind.
    /// </summary>
    public struct aiMaterialProperty
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Native
        {
            public aiString Key;
            public uint Semantic;
            public uint Index;
            public uint DataLength;
            public int Type;
            public IntPtr Data;
        }

        private const int Float = 1, Double = 2, String = 3, Integer = 4;

        private readonly int _type;
        private readonly byte[] _data;

        public string Key { get; }
        /// <summary>For texture keys, the kind of texture.</summary>
        public aiTextureType TextureType { get; }
        /// <summary>The value in native memory, valid until the scene is released.</summary>
        public IntPtr NativeValue { get; }

        internal unsafe aiMaterialProperty(IntPtr ptr)
        {
            var n = (Native*)ptr;
            Key = n->Key.ToString();
            TextureType = (aiTextureType)n->Semantic;
            NativeValue = n->Data;
            _type = n->Type;
            _data = new ReadOnlySpan<byte>((void*)n->Data, (int)n->DataLength).ToArray();
        }

        public float? GetFloatValue()
        {
            switch (_type)
            {
                case Float when _data.Length >= 4: return BitConverter.ToSingle(_data, 0);
                case Double when _data.Length >= 8: return (float)BitConverter.ToDouble(_data, 0);
                case Integer when _data.Length >= 4: return BitConverter.ToInt32(_data, 0);
                default: return null;
            }
        }

        /// <summary>A native string value: its byte length, then the bytes.</summary>
        public string GetStringValue()
        {
            return _type == String && _data.Length >= 4 ? Encoding.UTF8.GetString(_data, 4, Math.Min(BitConverter.ToInt32(_data, 0), _data.Length - 4)) : null;
        }

        public bool? GetBoolValue()
        {
            return _data.Length == 0 || _type == String ? null : _data.Any(b => b != 0);
        }

        /// <summary>An RGB or RGBA float value; RGB reads with alpha 1.</summary>
        public Color? GetColorValue()
        {
            if (_type != Float || _data.Length < 12)
                return null;

            return new Color(BitConverter.ToSingle(_data, 0), BitConverter.ToSingle(_data, 4), BitConverter.ToSingle(_data, 8),
                _data.Length >= 16 ? BitConverter.ToSingle(_data, 12) : 1f);
        }
    }
}
