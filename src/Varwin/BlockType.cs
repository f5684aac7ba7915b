namespace Varwin
{
    /// <summary>Kinds of logic blocks: an event that starts a stack, or an action in it.</summary>
    public enum BlockType
    {
        Hat,
        Action
    }
}
