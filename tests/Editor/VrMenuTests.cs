/*
 * Starts the example project on the desktop and switches the platform mode to VR and back. In VR
 * the player rig is active, and after a wait the headset-not-found warning and the VR settings
 * dropdowns appear. Choosing a move type and a vignette changes the rig's components, and
 * returning to desktop mode turns the rig off.
 */
using Evvavo;
using Evvavo.PlatformAdapter;
using Evvavo.XR;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public class VrMenuTests
    {
        [Fact]
        public void VrModeHoldsTheRigItsMenusAndTheHeadsetWarning()
        {
            Client.Start(Scenes.ExampleProject);
            // On the desktop the headset warning is not shown.
            Assert.DoesNotContain("HeadsetNotFoundWarning", Client.Type("show"));

            // Setting the platform mode is enough to turn the rig on right away.
            ProjectData.PlatformMode = PlatformMode.VR;
            GameObject rig = InputAdapter.Instance.PlayerController.Nodes.Rig.GameObject;
            Assert.True(rig.activeInHierarchy);
            // After 3.5 seconds with no headset found, the warning screen is shown.
            PlayerLoopRunner.Run(3.5f);
            string shown = Client.Type("key Escape", "click Settings", "show");
            // Carriage returns are stripped so that the screen line and its warning text can be
            // matched across one newline.
            Assert.Contains("screen HeadsetNotFoundWarning\n  text Warning \"HEADSET_NOT_FOUND\"", shown.Replace("\r", ""));
            Assert.Contains("dropdown MoveType \"TELEPORT\" [TELEPORT|LOCOMOTION]", shown);
            // The vignette dropdown is missing while the move type is TELEPORT.
            Assert.DoesNotContain("Vignette", shown);
            Assert.Contains("dropdown Headset \"DISABLED\" [DISABLED]", shown);

            // After LOCOMOTION is chosen the Vignette dropdown appears, and its item 2 is then
            // picked.
            shown = Client.Type("click MoveType", "click Item 1: LOCOMOTION", "click Vignette", "click Item 2: MAINMENU_VIGNETTE_MEDIUM", "show");
            Assert.Equal("LOCOMOTION", rig.GetComponent<EvvavoXRPlayerMoveTypeHandler>().MoveTypeName);
            Assert.Equal(VignetteType.Medium, rig.GetComponent<EvvavoXRPlayerMoveTypeLocomotion>().VignetteType);
            Assert.Contains("dropdown Vignette \"MAINMENU_VIGNETTE_MEDIUM\"", shown);

            ProjectData.PlatformMode = PlatformMode.Desktop;
            // Going back to desktop mode turns the rig off again.
            Assert.False(rig.activeInHierarchy);
        }
    }
}
