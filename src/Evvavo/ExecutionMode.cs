namespace Evvavo
{
    /// <summary>
    /// What the client was started for: editing the project or playing it.
    /// </summary>
    public enum ExecutionMode
    {
        Play,
        Edit
    }
}
