namespace Evvavo
{
    public class ObjectSpawnedEventArgs
    {
        public ObjectController ObjectController;

        /// <summary>
        /// Spawned for the editor's own use (a placement preview), not as a scene object.
        /// </summary>
        public bool InternalSpawn;

        /// <summary>
        /// Spawned as part of a parent object's prefab.
        /// </summary>
        public bool SpawnedByHierarchy;
    }
}
