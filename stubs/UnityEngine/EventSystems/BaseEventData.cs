// Stand-in of Unity's UnityEngine.EventSystems.BaseEventData: the data passed with an event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
