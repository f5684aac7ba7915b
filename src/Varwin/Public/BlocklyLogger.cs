namespace Varwin.Public
{
    /// <summary>The logic logger under the name some scenes call it by.</summary>
    public static class BlocklyLogger
    {
        public static IBlocklyLogger EnterScope(string scopeId) => Varwin.BlocklyLogger.EnterScope(scopeId);

        public static void ExitScope(IBlocklyLogger logger) => Varwin.BlocklyLogger.ExitScope(logger);
    }
}
