namespace Evvavo.DesktopEditor.UI
{
    public enum InspectorToggleState
    {
        Off,
        On,
        Undefined
    }
}
