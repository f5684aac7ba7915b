namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// One hand's pointer: whether the menu is open and the UI pointer shown.
    /// </summary>
    public abstract class PointerManager
    {
        public abstract bool IsMenuOpened { get; set; }
        public abstract bool ShowUIPointer { get; set; }
    }
}
