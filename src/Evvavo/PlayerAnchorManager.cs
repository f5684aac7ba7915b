using System;
using UnityEngine;
using Varwin.Public;

namespace Evvavo
{
    /// <summary>
    /// Finds where the player appears in the scene: its spawn point, else the scene's origin.
    /// </summary>
    public class PlayerAnchorManager : MonoBehaviour
    {
        public static Transform SpawnPoint { get; private set; }

        public static event Action SpawnPointInitialized;

        private void Start()
        {
            var spawnPoint = FindObjectOfType<SpawnPoint>();
            SetSpawnPoint(spawnPoint ? spawnPoint.transform : transform);
        }

        public static void SetSpawnPoint(Transform spawnPoint)
        {
            SpawnPoint = spawnPoint;
            SpawnPointInitialized?.Invoke();
        }
    }
}
