/*
 * The desktop form of ControllerInput; it adds nothing of its own.
 */
using Evvavo.PlatformAdapter;

namespace Evvavo.DesktopInput
{
    public class DesktopControllerInput : ControllerInput
    {
    }
}
