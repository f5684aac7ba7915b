/*
 * Decides, each time the menu content is enabled, which mode-switch buttons are visible from the
 * project configuration, the platform mode, feature availability and the execution mode, then
 * writes a three-line description. The button handlers only forward to the editor controller's
 * mode setters. Switching to the desktop editor first closes the persistent escape menu without
 * animation. Exit quits the application.
 */
using System;
using TMPro;
using UnityEngine;
using Evvavo.Data;
using ServerData = Evvavo.Data.ServerData;
using Evvavo.DesktopEditor;

namespace Evvavo.Desktop
{
    /// <summary>
    /// Escape menu content: shows or hides mode switch buttons and writes project name, mode and
    /// version.
    /// </summary>
    public class EscapeMenu : MonoBehaviour
    {
        public TMP_Text ProjectDescriptionText;
        public AdvancedButton VRButton;
        public AdvancedButton NettledeskButton; 
        public AdvancedButton DPFromNettledeskButton; 
        public AdvancedButton DPFromVRButton; 
        public AdvancedButton DPFromARButton;
        public AdvancedButton ARButton;
        public AdvancedButton DEButton;
        public AdvancedButton SettingsButton;

        /// <summary>
        /// Runs on every enable, so visibility and text follow the mode and configuration current
        /// when the menu opens, not those at load.
        /// </summary>
        void OnEnable()
        {
            var projectConfiguration = ServerData.ProjectStructureEx.GetProjectConfigurationById(ProjectData.ProjectStructure.ProjectConfigurations, ProjectData.ProjectConfigurationId);

            // A missing configuration counts as switching allowed; only an explicit true hides the
            // switches.
            var showPlatformSwitch = projectConfiguration?.DisablePlatformModeSwitching != true;
            // Singleplayer AR, VR and stereo-display buttons appear only from the desktop player
            // or spectator modes.
            var multiplayerPlatformMode = ProjectData.PlatformMode == PlatformMode.DesktopPlayer || ProjectData.PlatformMode == PlatformMode.Spectator;
            
            // For example, in DesktopPlayer mode with ARSingleplayer available and no
            // configuration found, all three conditions hold and the AR button shows; in VRPlayer
            // mode it stays hidden.
            ARButton.gameObject.SetActive (FeatureManager.IsAvailable (Feature.ARSingleplayer) && multiplayerPlatformMode && showPlatformSwitch);
            VRButton.gameObject.SetActive (FeatureManager.IsAvailable (Feature.VRSingleplayer) && multiplayerPlatformMode && showPlatformSwitch);
            NettledeskButton.gameObject.SetActive (FeatureManager.IsAvailable (Feature.NettledeskSingleplayer) && multiplayerPlatformMode && showPlatformSwitch);
            
            // Each return-to-desktop button appears only in the mode it returns from.
            DPFromNettledeskButton.gameObject.SetActive (ProjectData.PlatformMode == PlatformMode.NettleDeskPlayer && showPlatformSwitch);
            DPFromVRButton.gameObject.SetActive (ProjectData.PlatformMode == PlatformMode.VRPlayer && showPlatformSwitch);
            DPFromARButton.gameObject.SetActive (ProjectData.PlatformMode == PlatformMode.ARPlayer && showPlatformSwitch);
            
            // Besides allowed switching, this button needs Edit execution mode.
            DEButton.gameObject.SetActive (showPlatformSwitch && ProjectData.ExecutionMode == ExecutionMode.Edit);
            // Settings visibility ignores showPlatformSwitch; it shows in VRPlayer, DesktopPlayer
            // and NettleDeskPlayer modes but not in Spectator, ARPlayer or UnDefined.
            SettingsButton.gameObject.SetActive(
                ProjectData.PlatformMode == PlatformMode.VRPlayer 
                || ProjectData.PlatformMode == PlatformMode.DesktopPlayer 
                || ProjectData.PlatformMode == PlatformMode.NettleDeskPlayer);

            // VersionString serves as the format pattern, with VersionNumber filled into its
            // placeholder.
            var version = String.Format(EvvavoVersionInfoContainer.VersionString, EvvavoVersionInfoContainer.VersionNumber);
            
            // Any PlatformMode not listed here throws, so new modes need an entry.
            var currentMode = ProjectData.PlatformMode switch
            {
                PlatformMode.VRPlayer => "MULTIPLAYER_VR".Localize(),
                PlatformMode.DesktopPlayer => "MULTIPLAYER_DESKTOP".Localize(),
                PlatformMode.NettleDeskPlayer => "MULTIPLAYER_NETTLEDESK".Localize(),
                PlatformMode.Spectator => "MULTIPLAYER_SPECTATOR".Localize(),
                PlatformMode.ARPlayer => "MULTIPLAYER_AR".Localize(),
                PlatformMode.UnDefined => "UNDEFINED",
                _ => throw new ArgumentOutOfRangeException()
            };
            
            // Produces the project name, the localized mode label with the mode name, and the
            // version, one per line; UnDefined shows its literal text without localization.
            ProjectDescriptionText.text = ProjectData.ProjectStructure.ProjectName + "\n" + "PLATFORM_MODE".Localize() + ": " + currentMode + "\n" + version;
        }

        public void SwitchToVR()
        {
            EditorController.Instance.SetVRMode();
        }

        public void SwitchToAR()
        {
            EditorController.Instance.SetARMode();
        }

        public void SwitchToDesktopPlayer()
        {
            EditorController.Instance.SetDesktopPlayerMode();
        }

        public void SwitchToDesktopEditor()
        {
            // The escape menu object survives scene loads, so it is closed at once here, stopping
            // any running show animation, before the editor mode is set.
            DesktopEscapeMenu.HideImmediate();
            EditorController.Instance.SetDesktopEditorMode();
        }

        public void SwitchToNettleDesk()
        {
            EditorController.Instance.SetNettleDeskMode();
        }

        public void Exit()
        {
            Application.Quit();
        }
    }
}
