namespace Evvavo.PlatformAdapter
{
    /// <summary>The platform's entry to the input devices and the player's rig.</summary>
    public class InputAdapter
    {
        public static InputAdapter Instance { get; } = new InputAdapter();

        public PlayerController PlayerController { get; set; }
    }
}
