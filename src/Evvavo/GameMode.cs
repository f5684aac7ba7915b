namespace Evvavo
{
    /// <summary>
    /// What the scene is open for. The files name some values twice; those names are aliases.
    /// </summary>
    public enum GameMode
    {
        Edit = 0,
        Editor = Edit,
        Development = Edit,
        Play = 1,
        Running = Play,
        Viewer = 2,
        SingleProject = 3
    }
}
