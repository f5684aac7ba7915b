// Stand-in of Unity's UnityEngine.EventSystems.PointerInputModule: keeps one PointerEventData per pointer id.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;

        protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        protected bool GetPointerData(int id, out PointerEventData data, bool create)
        {
            if (m_PointerData.TryGetValue(id, out data) || !create)
            {
                return false;
            }

            data = new PointerEventData(eventSystem) { pointerId = id };
            m_PointerData.Add(id, data);
            return true;
        }

        protected PointerEventData GetLastPointerEventData(int id)
        {
            m_PointerData.TryGetValue(id, out var data);
            return data;
        }

        public override bool IsPointerOverGameObject(int pointerId)
        {
            var data = GetLastPointerEventData(pointerId);
            return data != null && data.pointerEnter != null;
        }
    }
}
