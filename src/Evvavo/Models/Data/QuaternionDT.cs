/*
 * Serializable quaternion data that converts implicitly to a Unity Quaternion; w defaults to 1,
 * giving the identity rotation.
 */
using System;
using UnityEngine;

namespace Evvavo.Models.Data
{
    [Serializable]
    public class QuaternionDT
    {
        public float x;
        public float y;
        public float z;
        public float w = 1;

        public static implicit operator Quaternion(QuaternionDT value) => new Quaternion(value.x, value.y, value.z, value.w);
    }
}
