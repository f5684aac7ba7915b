using System;
using UnityEngine;

namespace Evvavo
{
    /// <summary>
    /// Where the player appears in the scene; SpawnPointInitialized tells when it is known.
    /// </summary>
    public static class PlayerAnchorManager
    {
        public static event Action SpawnPointInitialized;

        public static Transform SpawnPoint { get; private set; }

        public static void SetSpawnPoint(Transform spawnPoint)
        {
            SpawnPoint = spawnPoint;
            SpawnPointInitialized?.Invoke();
        }
    }
}
