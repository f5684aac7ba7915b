namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// How the player's hands look.
    /// </summary>
    public abstract class PlayerAppearance
    {
        public ComponentFactory<InteractControllerAppearance> ControllerAppearance { get; protected set; }
    }
}
