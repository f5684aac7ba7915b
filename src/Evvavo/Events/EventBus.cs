using System;
using System.Collections.Generic;

namespace Evvavo.Events
{
    /// <summary>
    /// Sends each raised event to the receivers registered for its type, in registration order.
    /// </summary>
    public class EventBus
    {
        private readonly Dictionary<Type, List<object>> _receivers = new Dictionary<Type, List<object>>();

        public void Register<T>(IEventReceiver<T> receiver) where T : struct, IEvent
        {
            if (!_receivers.TryGetValue(typeof(T), out List<object> receivers))
            {
                _receivers[typeof(T)] = receivers = new List<object>();
            }

            if (!receivers.Contains(receiver))
            {
                receivers.Add(receiver);
            }
        }

        public void Unregister<T>(IEventReceiver<T> receiver) where T : struct, IEvent
        {
            if (_receivers.TryGetValue(typeof(T), out List<object> receivers))
            {
                receivers.Remove(receiver);
            }
        }

        /// <summary>
        /// A receiver that unregisters while the event is sent still gets it.
        /// </summary>
        public void Raise<T>(in T @event) where T : struct, IEvent
        {
            if (!_receivers.TryGetValue(typeof(T), out List<object> receivers))
            {
                return;
            }

            foreach (IEventReceiver<T> receiver in receivers.ToArray())
            {
                receiver.OnEvent(@event);
            }
        }

        public void Clear() => _receivers.Clear();
    }
}
