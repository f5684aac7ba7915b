/*
 * Checks the generated default action set and the global input registry that its first access
 * fills.
 */
using System.Linq;
using Valve.VR;
using Xunit;

namespace PlatformTests.Libs
{
    public class SteamVrActionsTests
    {
        [Fact]
        public void TheFirstUseOfTheActionsFindsTheDefaultSetWithTwelveInputsAndTheHapticOutput()
        {
            var set = SteamVR_Actions._default;

            Assert.Equal("/actions/default", set.fullPath);
            Assert.Equal(12, set.allActions.OfType<ISteamVR_Action_In>().Count());
            Assert.Equal("/actions/default/out/Haptic", set.allActions.OfType<SteamVR_Action_Vibration>().Single().fullPath);
            Assert.Equal("/actions/default/in/GrabHold", set.GrabHold.fullPath);
            Assert.Equal(set.fullPath, SteamVR_Input.actionSets.Single().fullPath);
            // Twelve inputs plus the one vibration output make 13; 9 of the inputs are neither
            // pose nor skeleton, which leaves three that are.
            Assert.Equal(13, SteamVR_Input.actions.Length);
            Assert.Equal(9, SteamVR_Input.actionsNonPoseNonSkeletonIn.Length);
        }
    }
}
