/*
 * Two button modes with default values Select 0 and Delete 1.
 */
namespace Evvavo.UI
{
    public enum ResourceButtonMode
    {
        Select,
        Delete
    }
}
