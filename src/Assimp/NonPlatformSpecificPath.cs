namespace Assimp
{
    /// <summary>
    /// Path helpers that accept both '/' and '\' as separators, whatever the running system.
    /// </summary>
    public static class NonPlatformSpecificPath
    {
        public static string GetFileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(new[] { '/', '\\' }) + 1);
        }
    }
}
