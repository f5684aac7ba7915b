/*
 * A PlayerController for spectators on desktop; it adds no members.
 */
using Evvavo.PlatformAdapter;

namespace Evvavo.DesktopInput
{
    public class SpectatorPlayerController : PlayerController
    {
    }
}
