namespace Evvavo.DesktopEditor.Commands
{
    /// <summary>
    /// An editor action that the history can do again and undo.
    /// </summary>
    public interface ICommand
    {
        void Execute();
        void Undo();
    }
}
