/*
 * A PointableObject kind that adds nothing to what it inherits.
 */
namespace Evvavo.PlatformAdapter
{
    public class UniversalPointableObject : PointableObject
    {
    }
}
