using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evvavo.DesktopEditor.UI
{
    /// <summary>
    /// A slider that tells when a drag ends and can show that the selected objects differ by
    /// hiding its handle.
    /// </summary>
    public class CustomSlider : Slider
    {
        public Graphic Handle;

        public SliderEvent DragEnded { get; } = new SliderEvent();

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            DragEnded.Invoke(value);
        }

        public void ShowMixedValue() => SetHandleShown(false);

        public void HideMixedValue() => SetHandleShown(true);

        private void SetHandleShown(bool shown)
        {
            if (Handle)
            {
                Handle.enabled = shown;
            }
        }
    }
}
