using UnityEngine;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The tooltip's component on an object.
    /// </summary>
    public class TooltipObject : MonoBehaviour
    {
    }
}
