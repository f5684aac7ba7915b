using System;
using UnityEngine;

namespace Evvavo.Models.Data
{
    [Serializable]
    public class Vector3DT
    {
        public float x;
        public float y;
        public float z;

        public Vector3 ToVector3() => new Vector3(x, y, z);
    }
}
