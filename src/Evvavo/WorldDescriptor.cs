using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// Sits in a scene template: its name.
    /// </summary>
    public class WorldDescriptor : MonoBehaviour
    {
        public string Name;
    }
}
