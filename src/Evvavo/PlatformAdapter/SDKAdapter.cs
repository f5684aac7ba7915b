/*
 * Holds the nine parts that one input kind supplies. A derived class passes them all to the
 * protected constructor, and they cannot change afterwards because every property is get-only.
 */
namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The pieces one kind of input (desktop, spectator, a VR runtime) gives the platform; InputAdapter.Init takes them in.
    /// </summary>
    public abstract class SDKAdapter
    {
        public PlayerAppearance PlayerAppearance { get; }
        public ControllerInput ControllerInput { get; }
        public ObjectInteractionAdapter ObjectInteraction { get; }
        public ControllerInteraction ControllerInteraction { get; }
        public PlayerController PlayerController { get; }
        public PointerController PointerController { get; }
        public ComponentFactory<PointableObject> PointableObject { get; }
        public ComponentFactory<Tooltip> Tooltip { get; }
        public ComponentFactory<TeleportPointer> TeleportPointer { get; }

        /// <summary>
        /// Stores each argument exactly as it is given, with no checks, so a part passed as null
        /// stays null for the adapter's whole life.
        /// </summary>
        protected SDKAdapter(PlayerAppearance playerAppearance, ControllerInput controllerInput, ObjectInteractionAdapter objectInteraction,
            ControllerInteraction controllerInteraction, PlayerController playerController, PointerController pointerController,
            ComponentFactory<PointableObject> pointableObject, ComponentFactory<Tooltip> tooltip, ComponentFactory<TeleportPointer> teleportPointer)
        {
            PlayerAppearance = playerAppearance;
            ControllerInput = controllerInput;
            ObjectInteraction = objectInteraction;
            ControllerInteraction = controllerInteraction;
            PlayerController = playerController;
            PointerController = pointerController;
            PointableObject = pointableObject;
            Tooltip = tooltip;
            TeleportPointer = teleportPointer;
        }
    }
}
