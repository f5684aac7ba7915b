namespace VarwinCore
{
    /// <summary>The logic comparisons under the other spelling that some scenes use.</summary>
    public static class VCompare
    {
        public static bool NotEmpty(object value) => Varwin.VCompare.NotEmpty(value);

        public static new bool Equals(object a, object b) => Varwin.VCompare.Equals(a, b);

        public static bool Greater(object a, object b) => Varwin.VCompare.Greater(a, b);
    }
}
