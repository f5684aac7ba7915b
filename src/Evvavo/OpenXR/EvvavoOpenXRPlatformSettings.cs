namespace Evvavo.OpenXR
{
    /// <summary>
    /// The OpenXR settings of one build target, applied when VR starts.
    /// </summary>
    public class EvvavoOpenXRPlatformSettings
    {
        public EvvavoOpenXRRenderMode RenderMode = EvvavoOpenXRRenderMode.SinglePass;
    }
}
