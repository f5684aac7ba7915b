/*
 * Settings panel that reloads the field-of-view, smooth-camera and stylus-emulation values into
 * its controls each time it is enabled. It also shows only the fields that apply to
 * ProjectData.PlatformMode. The public handlers write control changes back: field of view goes to
 * SmoothCamera in VRPlayer mode and to DesktopPlayerController otherwise. Smooth camera goes to
 * SmoothCamera and stylus support to NettleDeskSettings.
 */
using UnityEngine;
using UnityEngine.UI;
using Evvavo.DesktopEditor;
using Evvavo.DesktopPlayer;
using Evvavo.NettleDeskPlayer;
using Evvavo.Desktop;

namespace Evvavo.Desktop
{
    public class SettingsMenu : MonoBehaviour
    {
        public SmoothCamera SmoothCamera;
        public Slider FieldOfViewSlider;
        public Toggle SmoothCameraToggle;
        public Toggle StylusEmulationToggle;
        public GameObject EmulationControllerField;
        public GameObject SmoothCameraField;
        public GameObject StylusEmulationField;
        public GameObject FieldOfViewField;
        public GameObject OpenXRRenderModeField;
        public GameObject UseNativePointerDirectionField;
        
        private void OnEnable()
        {
            // Field of view is read from DesktopPlayerController in DesktopPlayer mode and from
            // SmoothCamera otherwise. The without-notify setters load the values without calling
            // the change handlers.
            FieldOfViewSlider.SetValueWithoutNotify(ProjectData.PlatformMode == PlatformMode.DesktopPlayer ? DesktopPlayerController.Instance.FieldOfView : SmoothCamera.FieldOfView);
            SmoothCameraToggle.SetIsOnWithoutNotify(SmoothCamera.Activated);
            StylusEmulationToggle.SetIsOnWithoutNotify(NettleDeskSettings.StylusSupport);
            
            OpenXRRenderModeField.SetActive(ProjectData.PlatformMode == PlatformMode.VRPlayer);
            UseNativePointerDirectionField.SetActive(ProjectData.PlatformMode == PlatformMode.VRPlayer);
            // Visible only in the two modes whose field of view this menu reads and writes.
            FieldOfViewField.SetActive(ProjectData.PlatformMode == PlatformMode.VRPlayer || ProjectData.PlatformMode == PlatformMode.DesktopPlayer);
            EmulationControllerField.SetActive(ProjectData.PlatformMode == PlatformMode.VRPlayer);
            SmoothCameraField.SetActive(ProjectData.PlatformMode == PlatformMode.VRPlayer);
            StylusEmulationField.SetActive(ProjectData.PlatformMode == PlatformMode.NettleDeskPlayer);
        }

        public void OnFieldOfViewValueChanged(float newValue)
        {
            // Any mode other than VRPlayer writes to DesktopPlayerController.
            if (ProjectData.PlatformMode == PlatformMode.VRPlayer)
            {
                SmoothCamera.FieldOfView = newValue;
            }
            else
            {
                DesktopPlayerController.Instance.FieldOfView = newValue;
            }
        }

        public void OnStylusEmulationChanged(bool newValue)
        {
            NettleDeskSettings.StylusSupport = newValue;
        }
        
        public void OnSmoothCameraValueChanged(bool newValue)
        {
            SmoothCamera.Activated = newValue;
        }
    }
}
