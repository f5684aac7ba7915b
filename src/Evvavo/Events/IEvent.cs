namespace Evvavo.Events
{
    /// <summary>
    /// An event that the EventBus carries to its receivers.
    /// </summary>
    public interface IEvent
    {
    }
}
