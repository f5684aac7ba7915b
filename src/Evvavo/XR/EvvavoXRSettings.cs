namespace Evvavo.XR
{
    /// <summary>The VR options the menus set: the headset to emulate (null for none) and the pointer's direction.</summary>
    public static class EvvavoXRSettings
    {
        public static string EmulatedHeadsetName { get; set; }

        public static bool UseEvvavoPointerDirection { get; set; }
    }
}
