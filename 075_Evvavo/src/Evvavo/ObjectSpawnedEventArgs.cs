namespace Evvavo
{
    public class ObjectSpawnedEventArgs
    {
        public ObjectController ObjectController;
        public bool InternalSpawn;
    }
}
