using Evvavo.PlatformAdapter;

namespace Evvavo.DesktopInput
{
    /// <summary>
    /// Spectator adapter that reuses the desktop appearance, input, interaction and pointer parts,
    /// adds SpectatorPlayerController and universal pointable and tooltip factories, and passes
    /// null as the last base argument.
    /// </summary>
    public class SpectatorAdapter : SDKAdapter
    {
        public SpectatorAdapter() : base(
            new DesktopPlayerAppearance(),
            new DesktopControllerInput(),
            new DesktopObjectInteraction(),
            new DesktopControllerInteraction(),
            new SpectatorPlayerController(),
            new DesktopPointerController(),
            new ComponentFactory<PointableObject, UniversalPointableObject>(),
            new ComponentWrapFactory<Tooltip, UniversalTooltip, TooltipObject>(),
            null)
        {
        }
    }
}
