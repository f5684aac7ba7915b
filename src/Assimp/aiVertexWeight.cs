/*
 * One bone influence: the vertex's index within the mesh and its weight.
 */
using System.Runtime.InteropServices;

namespace Assimp
{
    [StructLayout(LayoutKind.Sequential)]
    public struct aiVertexWeight
    {
        public int VertexId;
        public float Weight;
    }
}
