/*
 * The two OpenXR render modes; platform settings default to SinglePass.
 */
namespace Evvavo.OpenXR
{
    public enum EvvavoOpenXRRenderMode
    {
        SinglePass,
        MultiPass
    }
}
