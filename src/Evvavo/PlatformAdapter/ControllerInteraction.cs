/*
 * An abstract base type with no members; subclasses supply everything.
 */
namespace Evvavo.PlatformAdapter
{
    public abstract class ControllerInteraction
    {
    }
}
