using UnityEngine;

namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// An object the pointers act on.
    /// </summary>
    public abstract class PointableObject : MonoBehaviour
    {
    }
}
