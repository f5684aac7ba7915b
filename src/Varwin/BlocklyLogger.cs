using System;

namespace Varwin
{
    /// <summary>
    /// A scope of logic blocks (an event handler or a procedure). The scope entered or logged last
    /// is the one a logic error is reported in.
    /// </summary>
    public class BlocklyLogger : IBlocklyLogger, IDisposable
    {
        public static BlocklyLogger Current { get; private set; }

        public readonly string ScopeId;
        public string LastBlockId { get; private set; }

        private BlocklyLogger(string scopeId) => ScopeId = scopeId;

        public static BlocklyLogger EnterScope(string scopeId) => Current = new BlocklyLogger(scopeId);

        public static void ExitScope(IBlocklyLogger logger) => (logger as IDisposable)?.Dispose();

        public void Log(string blockId)
        {
            LastBlockId = blockId;
            Current = this;
        }

        public void Dispose()
        {
            if (Current == this)
            {
                Current = null;
            }
        }

        public override string ToString() => $"scope {ScopeId}, block {LastBlockId}";
    }
}
