namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// A part of the editor that EditorController tells whether the desktop editor is active.
    /// </summary>
    public interface IDesktopEditorManager
    {
        void OnStateChange(bool isEditor);
    }
}
