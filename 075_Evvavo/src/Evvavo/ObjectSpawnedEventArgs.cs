namespace Evvavo
{
    public class ObjectSpawnedEventArgs
    {
        public ObjectController ObjectController;
    }
}
