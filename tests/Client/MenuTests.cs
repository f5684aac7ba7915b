/*
 * Checks the escape menu, the exit popup and the settings screen by opening the base project,
 * typing keys and clicks, and matching the printed screen text. Platform mode, the project
 * configuration and the runtime list are changed between inputs to see which buttons and dropdown
 * entries appear. PlayerLoopRunner.Run(0.5f) after closing a screen lets it finish hiding before
 * the screen is opened again.
 */
using Evvavo;
using Evvavo.Data;
using OpenXR.Extensions;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public partial class ClientTests
    {
        [Fact]
        public void EscapeOpensTheMenuWithTheButtonsOfTheModeAndTheStarterEdition()
        {
            Client.Start(WriteProject("{}"));
            // The starter edition logo is shown even before the menu opens.
            Assert.Contains("text StarterEditionLogo", Client.Type("show"));

            string shown = Client.Type("key Escape", "show");
            Assert.True(LicenseInfo.IsDemo);
            Assert.Contains("PLATFORM_MODE: MULTIPLAYER_DESKTOP", shown);
            // Order matters: in desktop mode Settings and Exit come right before the Address
            // field, with no mode-switch button.
            Assert.Contains("  button Settings\n  button Exit\n  field Address", shown.Replace("\r", ""));
            Client.Type("key Escape");
            PlayerLoopRunner.Run(0.5f);
            Assert.DoesNotContain("screen EscapeMenu", Client.Type("show"));

            // The mode is switched after the start; the next Escape builds the menu for VR.
            ProjectData.PlatformMode = PlatformMode.VR;
            shown = Client.Type("key Escape", "show");
            Assert.Contains("PLATFORM_MODE: MULTIPLAYER_VR", shown);
            // In VR a FromVR button leads the list, and the starter logo is not shown.
            Assert.Contains("  button FromVR\n  button Settings\n  button Exit", shown.Replace("\r", ""));
            Assert.DoesNotContain("StarterEditionLogo", shown);
        }

        [Fact]
        public void TheExitPopupShowsOnlyItsTwoButtons()
        {
            Client.Start(WriteProject("{}"));

            string shown = Client.Type("key Escape", "click Exit", "show").Replace("\r", "");

            // Exactly these lines in this order: the description, then EXIT as the second button,
            // then Cancel, with nothing between them.
            Assert.Contains("text Description \"EXIT_CONFIRMATION\"\n  button Second \"EXIT\"\n  button Cancel \"CANCEL\"\n", shown);
        }

        [Fact]
        public void TheProjectCanKeepTheModeSwitchesHidden()
        {
            // Disabling mode switching hides FromVR even in VR mode, while Settings stays.
            Client.Start(WriteProject("{ProjectConfigurations: [{Id: 3, DisablePlatformModeSwitching: true}]}"));
            ProjectData.PlatformMode = PlatformMode.VR;

            string shown = Client.Type("key Escape", "show");

            Assert.Contains("button Settings", shown);
            Assert.DoesNotContain("FromVR", shown);
        }

        [Fact]
        public void SettingsOpenWithTheModesTheEditionOffersAndTheRuntimeChoice()
        {
            Client.Start(WriteProject("{}"));
            string shown = Client.Type("key Escape", "click Settings", "show");
            // In desktop mode the dropdown offers only the desktop mode, and the field of view
            // starts at 60.
            Assert.Contains("dropdown PlatformMode \"MULTIPLAYER_DESKTOP\" [MULTIPLAYER_DESKTOP]", shown);
            Assert.Contains("slider FieldOfView 60", shown);
            // There is no runtime dropdown in desktop mode.
            Assert.DoesNotContain("Runtime", shown);
            Client.Type("key Escape");
            PlayerLoopRunner.Run(0.5f);

            ProjectData.PlatformMode = PlatformMode.VR;
            // A runtime set as active but absent from AvailableRuntimes is shown first, before A
            // and B.
            OpenXRRuntimeSelector.AvailableRuntimes.AddRange(new[] { new OpenXRRuntimeBase("A"), new OpenXRRuntimeBase("B") });
            OpenXRRuntimeSelector.SetActiveRuntime(new OpenXRRuntimeBase("Removed"));
            shown = Client.Type("key Escape", "click Settings", "show");
            Assert.Contains("dropdown Runtime \"Removed\" [Removed|A|B]", shown);
            Assert.Contains("toggle SinglePass", shown);

            // 'Item 2: B' picks B; after that the removed runtime drops out of the list.
            shown = Client.Type("click Runtime", "click Item 2: B", "show");
            Assert.Equal("B", OpenXRRuntimeSelector.GetActiveRuntime().Name);
            Assert.Contains("dropdown Runtime \"B\" [A|B]", shown);
            // Half a second later a notice says that VR mode needs a restart.
            PlayerLoopRunner.Run(0.5f);
            Assert.Contains("text Text \"MAINMENU_NOTIFICATION_RESTART_VR_MODE\"", Client.Type("show"));
        }

        [Fact]
        public void APressAndADragOnTheFieldOfViewSetIt()
        {
            Client.Start(WriteProject("{}"));

            // Pressing at x 935 sets the slider to 65 at once; dragging to x 1100 and releasing
            // leaves the field of view at 110.
            Assert.Contains("slider FieldOfView 65", Client.Type("key Escape", "click Settings", "mouse 935 624", "down", "show"));
            Client.Type("mouse 1100 624", "up");
            Assert.Equal(110, Evvavo.DesktopPlayer.DesktopPlayerController.Instance.FieldOfView);
        }
    }
}
