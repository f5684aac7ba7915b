using System.Collections.Generic;
using UnityEngine;

namespace Assimp
{
    /// <summary>
    /// The bone influences gathered for one vertex of a merged mesh.
    /// </summary>
    public class AttachedToBoneVertex
    {
        public List<BoneWeight1> BonesWeight = new List<BoneWeight1>();
    }
}
