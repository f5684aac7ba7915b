using Evvavo;
using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// Marks where the player appears when the scene starts.
    /// </summary>
    public class SpawnPoint : MonoBehaviour
    {
        private void Start()
        {
            PlayerAnchorManager.SetSpawnPoint(transform);
        }
    }
}
