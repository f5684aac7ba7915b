namespace Evvavo.PlatformAdapter
{
    /// <summary>
    /// The hands' pointers: each hand's manager, registered by the manager itself.
    /// </summary>
    public abstract class PointerController
    {
        public ComponentFactory<PointerManager> Managers { get; protected set; }

        public PointerManager Left { get; private set; }
        public PointerManager Right { get; private set; }

        public abstract bool IsMenuOpened { set; }

        public void SetLeftManager(PointerManager manager) => Left = manager;

        public void SetRightManager(PointerManager manager) => Right = manager;
    }
}
