namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// A toggle's state; Undefined when the selected objects' values differ.
    /// </summary>
    public enum InspectorToggleState
    {
        Off,
        On,
        Undefined
    }
}
