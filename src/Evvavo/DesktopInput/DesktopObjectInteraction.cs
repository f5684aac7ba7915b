/*
 * The desktop form of ObjectInteractionAdapter, with no members of its own.
 */
using Evvavo.PlatformAdapter;

namespace Evvavo.DesktopInput
{
    public class DesktopObjectInteraction : ObjectInteractionAdapter
    {
    }
}
