namespace Evvavo.Log
{
    public static class ErrorHelper
    {
        /// <summary>
        /// The localized description of an error code, under the key ERROR_code.
        /// </summary>
        public static string GetErrorDescByCode(int errorCode) => $"ERROR_{errorCode}".Localize();
    }
}
