/*
 * Tracks in one static flag whether a modal window is showing: any show sets it and any hide
 * clears it, without counting open windows.
 */
namespace Evvavo.DesktopEditor.UI
{
    public class ModalWindow : UiWindow
    {
        public static bool IsModalWindowActive;

        protected override void ShowWindow()
        {
            IsModalWindowActive = true;

            base.ShowWindow();
        }

        public override void HideWindow()
        {
            IsModalWindowActive = false;

            base.HideWindow();
        }
    }
}
