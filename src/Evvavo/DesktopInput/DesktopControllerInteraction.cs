/*
 * The desktop form of ControllerInteraction, with no members of its own.
 */
using Evvavo.PlatformAdapter;

namespace Evvavo.DesktopInput
{
    public class DesktopControllerInteraction : ControllerInteraction
    {
    }
}
