using UnityEngine;

namespace Evvavo.DesktopEditor
{
    /// <summary>
    /// Shows an object's colliders as the editor's collider display says (drawn by a renderer);
    /// it keeps the object's server id.
    /// </summary>
    public class ColliderVisualization : MonoBehaviour
    {
        public int IdServer { get; private set; }

        public void Init(int idServer)
        {
            IdServer = idServer;
        }
    }
}
