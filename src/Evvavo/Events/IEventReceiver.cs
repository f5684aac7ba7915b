/*
 * EventBus calls OnEvent on each registered receiver with a copy of the struct event.
 */
namespace Evvavo.Events
{
    public interface IEventReceiver<T> where T : struct, IEvent
    {
        void OnEvent(T eventArg);
    }
}
