namespace Evvavo.XR
{
    /// <summary>Smooth movement, with a vignette against motion sickness.</summary>
    public class EvvavoXRPlayerMoveTypeLocomotion : EvvavoXRPlayerMoveType
    {
        public VignetteType VignetteType;
    }
}
