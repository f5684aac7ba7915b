namespace Evvavo.PlatformAdapter
{
    /// <summary>The platform's entry to the input devices and to the objects they act on, and the player's rig.</summary>
    public class InputAdapter
    {
        public static InputAdapter Instance { get; } = new InputAdapter();

        public ObjectInteractionAdapter ObjectInteraction { get; set; } = new ObjectInteractionAdapter();

        public PlayerController PlayerController { get; set; }

        public PointerController PointerController { get; set; }

        /// <summary>Takes in the pieces of the input in use.</summary>
        public void Init(SDKAdapter adapter)
        {
            ObjectInteraction = adapter.ObjectInteraction;
            PlayerController = adapter.PlayerController;
            PointerController = adapter.PointerController;
        }
    }
}
