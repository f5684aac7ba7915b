namespace Evvavo.XR
{
    /// <summary>How strongly the view's edges darken while the player moves smoothly.</summary>
    public enum VignetteType
    {
        Off,
        Weak,
        Medium,
        Strong
    }
}
