// Stand-in of Unity's UnityEngine.EventSystems.IPointerMoveHandler.
namespace UnityEngine.EventSystems
{
    public interface IPointerMoveHandler : IEventSystemHandler
    {
        void OnPointerMove(PointerEventData eventData);
    }
}
