using Evvavo;
using Evvavo.DesktopEditor;
using Evvavo.PlatformAdapter;
using Evvavo.XR;
using TMPro;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public class VrMenuTests
    {
        [Fact]
        public void VrMenusSetTheRigsMoveTypeVignetteAndEmulatedHeadset()
        {
            Scenes.Reset();
            InputAdapter input = InputAdapter.Instance;
            PlayerController previous = input.PlayerController;
            var rig = new GameObject("Rig");
            var teleport = rig.AddComponent<EvvavoXRPlayerMoveType>();
            teleport.LocalizationNameKey = "TELEPORT";
            var locomotion = rig.AddComponent<EvvavoXRPlayerMoveTypeLocomotion>();
            locomotion.LocalizationNameKey = "LOCOMOTION";
            var handler = rig.AddComponent<EvvavoXRPlayerMoveTypeHandler>();
            handler.MoveTypes.AddRange(new[] { teleport, locomotion });
            handler.FallbackMoveType = teleport;
            var rigController = rig.AddComponent<EvvavoXRRigController>();
            rigController.ControllerModels.HeadsetNames.AddRange(new[] { "Quest", "Index" });
            input.PlayerController = new PlayerController();
            input.PlayerController.Nodes.Rig = new PlayerController.PlayerNodes.RigNode { GameObject = rig };
            ProjectData.PlatformMode = PlatformMode.VR;
            try
            {
                var menu = new GameObject("Menu");
                menu.SetActive(false);
                var moves = menu.AddComponent<VRPlayerMoveTypeSettings>();
                moves.MoveTypeDropdown = Dropdown(menu);
                moves.VignetteTypeDropdown = Dropdown(menu);
                moves.MoveTypeDropdownContainer = new GameObject("MoveTypes");
                moves.VignetteTypeDropdownContainer = new GameObject("Vignettes");
                moves.MoveTypeApplyAnimation = moves.VignetteApplyAnimation = menu.AddComponent<SelectionCircleAnimations>();
                var xr = menu.AddComponent<Evvavo.DesktopEditor.UI.EvvavoXRSettings>();
                xr.HeadsetNamesDropdown = Dropdown(menu);
                TMP_Dropdown pointer = Dropdown(menu);
                Evvavo.Client.SceneBuilder.Set(xr, "_pointerDirectionDropdown", pointer);
                Evvavo.Client.SceneBuilder.Set(xr, "_selectionAnimations", moves.MoveTypeApplyAnimation);
                menu.SetActive(true);
                PlayerLoopRunner.Step();

                // The fallback move type is in use, so the vignette choice stays hidden.
                Assert.Equal(new[] { "TELEPORT", "LOCOMOTION" }, moves.MoveTypeDropdown.options.ConvertAll(x => x.text));
                Assert.Equal(0, moves.MoveTypeDropdown.value);
                Assert.False(moves.VignetteTypeDropdownContainer.activeSelf);
                Assert.Equal(new[] { "Index", "Quest" }, xr.HeadsetNamesDropdown.options.ConvertAll(x => x.text).GetRange(1, 2));
                Assert.Equal(0, xr.HeadsetNamesDropdown.value);

                moves.MoveTypeDropdown.value = 1;
                Assert.Equal("LOCOMOTION", handler.MoveTypeName);
                Assert.True(moves.VignetteTypeDropdownContainer.activeSelf);
                Assert.Equal(4, moves.VignetteTypeDropdown.options.Count);
                moves.VignetteTypeDropdown.value = 2;
                Assert.Equal(VignetteType.Medium, locomotion.VignetteType);

                xr.HeadsetNamesDropdown.value = 2;
                pointer.value = 1;
                Assert.Equal("Quest", rigController.EmulatedHeadsetName);
                Assert.True(Evvavo.XR.EvvavoXRSettings.UseEvvavoPointerDirection);
            }
            finally
            {
                input.PlayerController = previous;
                ProjectData.PlatformMode = PlatformMode.Desktop;
                Evvavo.XR.EvvavoXRSettings.EmulatedHeadsetName = null;
                Evvavo.XR.EvvavoXRSettings.UseEvvavoPointerDirection = false;
            }
        }

        private static TMP_Dropdown Dropdown(GameObject parent)
        {
            var dropdown = new GameObject("Dropdown").AddComponent<TMP_Dropdown>();
            dropdown.transform.SetParent(parent.transform, false);
            return dropdown;
        }
    }
}
