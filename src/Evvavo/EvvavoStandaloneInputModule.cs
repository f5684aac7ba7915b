using UnityEngine.EventSystems;

namespace Evvavo
{
    /// <summary>
    /// The engine's standalone input module that also hands out the mouse pointer's data.
    /// </summary>
    public class EvvavoStandaloneInputModule : StandaloneInputModule
    {
        public bool TryGetPointerData(out PointerEventData pointerData)
        {
            pointerData = GetLastPointerEventData(kMouseLeftId);
            return pointerData != null;
        }
    }
}
