namespace VarwinCore
{
    /// <summary>The logic arithmetic under the other spelling that some scenes use.</summary>
    public static class VMath
    {
        public static int RandomInt(object min, object max) => Varwin.VMath.RandomInt(min, max);

        public static object Division(object a, object b) => Varwin.VMath.Division(a, b);
    }
}
