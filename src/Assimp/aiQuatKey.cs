/*
 * A rotation key: its time in animation ticks and the rotation at that time.
 */
using System.Runtime.InteropServices;

namespace Assimp
{
    [StructLayout(LayoutKind.Sequential)]
    public struct aiQuatKey
    {
        public double Time;
        public aiQuaternion Value;
    }
}
