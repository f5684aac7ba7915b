using UnityEngine;
using Varwin.PlatformAdapter.ObjectInteraction;

namespace Evvavo.PlatformAdapter
{
    /// <summary>Gives the interaction half of an object.</summary>
    public class InteractObjectProvider
    {
        /// <summary>The object's InteractObject, added on first use.</summary>
        public InteractObject GetFrom(GameObject gameObject)
        {
            var interactObject = gameObject.GetComponent<InteractObject>();
            return interactObject ? interactObject : gameObject.AddComponent<InteractObject>();
        }
    }
}
