namespace Evvavo.PlatformAdapter
{
    /// <summary>The platform's entry to the input devices and to the objects they act on, and the player's rig.</summary>
    public class InputAdapter
    {
        public static InputAdapter Instance { get; } = new InputAdapter();

        public readonly ObjectInteractionAdapter ObjectInteraction = new ObjectInteractionAdapter();

        public PlayerController PlayerController { get; set; }
    }
}
