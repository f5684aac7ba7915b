/*
 * A position or scale key: its time in animation ticks and the value.
 */
using System.Runtime.InteropServices;

namespace Assimp
{
    [StructLayout(LayoutKind.Sequential)]
    public struct aiVectorKey
    {
        public double Time;
        public aiVector3D Value;
    }
}
