using Evvavo;
using UnityEngine;

namespace Varwin
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// The wrapper of the spawned object that this GameObject belongs to, or null.
        /// </summary>
        public static Wrapper GetWrapper(this GameObject gameObject)
        {
            for (Transform current = gameObject ? gameObject.transform : null; current; current = current.parent)
            {
                ObjectController controller = GameStateData.GetObjectController(current.gameObject);
                if (controller != null)
                {
                    return controller.Wrapper;
                }
            }

            return null;
        }
    }
}
