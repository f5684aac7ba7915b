using System;
using System.Globalization;
using UnityEngine;

namespace Varwin
{
    /// <summary>Conversions of the logic blocks' untyped values.</summary>
    public static class DynamicCast
    {
        public static float ConvertToFloat(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);

        public static bool ConvertToBoolean(object value) => VCompare.NotEmpty(value);

        public static Vector3 ConvertToVector3(object x, object y, object z) => new Vector3(ConvertToFloat(x), ConvertToFloat(y), ConvertToFloat(z));
    }
}
