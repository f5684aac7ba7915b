namespace Evvavo.DesktopEditor.Commands
{
    /// <summary>
    /// A command whose new value can still be replaced after it was made.
    /// </summary>
    public interface IChangeValueCommand
    {
        void SetNewValue(object value);
    }
}
