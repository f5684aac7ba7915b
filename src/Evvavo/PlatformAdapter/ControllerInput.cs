/*
 * An abstract base type that declares no members of its own.
 */
namespace Evvavo.PlatformAdapter
{
    public abstract class ControllerInput
    {
    }
}
