namespace Varwin
{
    /// <summary>Reports the blocks that a scene's logic runs, one id per block.</summary>
    public interface IBlocklyLogger
    {
        void Log(string blockId);
    }
}
