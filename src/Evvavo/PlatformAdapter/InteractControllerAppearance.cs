namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// A hand's look while it interacts.
    /// </summary>
    public abstract class InteractControllerAppearance
    {
        public abstract bool HideControllerOnGrab { set; }

        public abstract void DestroyComponent();
    }
}
