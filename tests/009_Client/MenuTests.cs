using System;
using System.IO;
using System.Linq;
using Evvavo;
using Evvavo.Data;
using Evvavo.Data.ServerData;
using Evvavo.Desktop;
using Evvavo.DesktopEditor;
using Evvavo.DesktopInput;
using Evvavo.DesktopPlayer;
using Evvavo.NettleDeskPlayer;
using Evvavo.PlatformAdapter;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace PlatformTests
{
    public partial class ClientTests
    {
        [Fact]
        public void EscapeOpensTheMenuWithTheButtonsOfTheModeAndLicence()
        {
            // The platform's scenes come from bundles: outside the build's list (build index -1).
            Scenes.Reset();
            SceneManager.LoadScene("Bundled scene");
            EditorScene.Open();
            EditorController editor = EditorController.Instance;
            editor.SetDesktopPlayerMode();
            var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasGroup));
            canvas.SetActive(false);
            var menu = new GameObject("Menu", typeof(RectTransform));
            menu.transform.SetParent(canvas.transform, false);
            var escapeMenu = menu.AddComponent<EscapeMenu>();
            AdvancedButton Button(string name)
            {
                var button = new GameObject(name, typeof(RectTransform));
                button.transform.SetParent(menu.transform, false);
                var advancedButton = button.AddComponent<AdvancedButton>();
                (advancedButton.Containers, advancedButton.Clicked) = (new GraphicTintContainer[0], new UnityEvent());
                return advancedButton;
            }

            (escapeMenu.VRButton, escapeMenu.NettledeskButton, escapeMenu.ARButton, escapeMenu.DEButton) = (Button("VR"), Button("NettleDesk"), Button("AR"), Button("Editor"));
            (escapeMenu.DPFromVRButton, escapeMenu.DPFromNettledeskButton, escapeMenu.DPFromARButton) = (Button("FromVR"), Button("FromNettleDesk"), Button("FromAR"));
            escapeMenu.SettingsButton = Button("Settings");
            escapeMenu.ProjectDescriptionText = Ui<TextMeshProUGUI>();
            escapeMenu.DPFromVRButton.Clicked.AddListener(escapeMenu.SwitchToDesktopPlayer);
            Make<DesktopEscapeMenu>(("Canvas", canvas.GetComponent<CanvasGroup>()), ("MainContainer", Ui<Image>().rectTransform), ("MenuContainer", Ui<Image>().rectTransform),
                ("SettingsContainer", Ui<Image>().rectTransform), ("SettingsContainerCanvasGroup", Ui<CanvasGroup>()));
            Ui<DesktopPopupController>();
            void Escape()
            {
                Input.SetKey(KeyCode.Escape, true);
                PlayerLoopRunner.Step();
                Input.SetKey(KeyCode.Escape, false);
                PlayerLoopRunner.Run(0.5f);
            }

            string[] Shown() => menu.GetComponentsInChildren<AdvancedButton>().Select(x => x.name).ToArray();

            Escape();
            Assert.True(DesktopEscapeMenu.IsActive);
            Assert.True(LicenseInfo.IsDemo);
            Assert.Equal(new[] { "Settings" }, Shown());
            Assert.Contains("MULTIPLAYER_DESKTOP", escapeMenu.ProjectDescriptionText.text);
            Escape();
            Assert.False(DesktopEscapeMenu.IsActive);

            editor.SetVRMode();
            Escape();
            Assert.Equal(new[] { "FromVR", "Settings" }, Shown());
            escapeMenu.DPFromVRButton.OnPointerClick(null);
            Assert.Equal(PlatformMode.Desktop, ProjectData.PlatformMode);
            Escape();

            ProjectData.ProjectStructure.ProjectConfigurations.Add(new ProjectConfiguration { Id = ProjectData.ProjectConfigurationId, DisablePlatformModeSwitching = true });
            editor.SetVRMode();
            Escape();
            Assert.Equal(new[] { "Settings" }, Shown());
            ProjectData.PlatformMode = PlatformMode.Desktop;
            SceneManager.LoadScene("Main", LoadSceneMode.Single, 0);
        }

        [Fact]
        public void SettingsGoToTheCameraOfTheMode()
        {
            string prefs = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("prefs").FullName);
            Scenes.Reset();
            var smoothCamera = new GameObject("Smooth", typeof(Camera), typeof(SmoothCamera)).GetComponent<SmoothCamera>();
            var player = new GameObject("Player", typeof(Camera), typeof(DesktopPlayerController)).GetComponent<DesktopPlayerController>();
            player.Camera = player.GetComponent<Camera>();
            var slider = Ui<Slider>();
            (slider.minValue, slider.maxValue) = (SmoothCamera.MinFovAngle, SmoothCamera.MaxFovAngle);
            (Toggle smooth, Toggle stylus) = (Ui<Toggle>(), Ui<Toggle>());
            GameObject Field(string name) => new GameObject(name);
            var settings = Make<SettingsMenu>(("SmoothCamera", smoothCamera), ("FieldOfViewSlider", slider), ("SmoothCameraToggle", smooth), ("StylusEmulationToggle", stylus),
                ("EmulationControllerField", Field("Emulation")), ("SmoothCameraField", Field("Smooth")), ("StylusEmulationField", Field("Stylus")), ("FieldOfViewField", Field("Fov")),
                ("OpenXRRenderModeField", Field("RenderMode")), ("UseNativePointerDirectionField", Field("Pointer")));
            slider.onValueChanged.AddListener(settings.OnFieldOfViewValueChanged);
            smooth.onValueChanged.AddListener(settings.OnSmoothCameraValueChanged);
            stylus.onValueChanged.AddListener(settings.OnStylusEmulationChanged);
            void Open(PlatformMode mode)
            {
                ProjectData.PlatformMode = mode;
                settings.gameObject.SetActive(false);
                settings.gameObject.SetActive(true);
            }

            Assert.Equal(60, slider.value);
            Assert.True(settings.FieldOfViewField.activeSelf);
            Assert.False(settings.SmoothCameraField.activeSelf);
            slider.value = 90;
            Assert.Equal(90, player.Camera.fieldOfView);

            Open(PlatformMode.VR);
            Assert.True(settings.SmoothCameraField.activeSelf);
            Assert.Equal(SmoothCamera.MinFovAngle, slider.value);
            smooth.isOn = true;
            slider.value = 80;
            Assert.Equal(80, smoothCamera.GetComponent<Camera>().fieldOfView);
            Assert.Equal(90, player.Camera.fieldOfView);
            Assert.Equal(0.5f, PlayerPrefs.GetFloat("SmoothCameraFieldOfViewScale"));

            Open(PlatformMode.NettleDesk);
            Assert.True(settings.StylusEmulationField.activeSelf);
            Assert.True(stylus.isOn);
            stylus.isOn = false;
            Assert.False(NettleDeskSettings.StylusSupport);
            ProjectData.PlatformMode = PlatformMode.Desktop;
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", prefs);
        }

        [Fact]
        public void TheStarterLogoShowsInDesktopModeBesideTheSidebar()
        {
            Scenes.Reset();
            Evvavo.Client.Program.LoadProject(WriteProject("{}"), 0, GameMode.Play);
            var logo = new GameObject("Logo");
            RectTransform sidebar = Ui<Image>().rectTransform;
            sidebar.sizeDelta = new Vector2(320, 600);
            Make<StarterEditionDesktopLogoManager>(("_starterEditionLogo", logo), ("_leftSidebarCanvasTransform", sidebar));

            PlayerLoopRunner.Step();
            Assert.True(logo.activeSelf);
            Assert.Equal(320, logo.transform.localPosition.x);

            sidebar.anchoredPosition = new Vector2(-320, 0);
            ProjectData.PlatformMode = PlatformMode.VR;
            PlayerLoopRunner.Step();
            Assert.False(logo.activeSelf);
            Assert.Equal(0, logo.transform.localPosition.x);
            ProjectData.PlatformMode = PlatformMode.Desktop;
        }

        [Fact]
        public void TheSpectatorsInputServesBothHandsWithTheDesktopPointer()
        {
            Scenes.Reset();
            InputAdapter input = InputAdapter.Instance;
            var previous = (input.ObjectInteraction, input.PlayerController, input.PointerController);
            var adapter = new SpectatorAdapter();
            input.Init(adapter);

            new GameObject("Pointer", typeof(DesktopPointerControllerComponent));
            PointerManager pointer = input.PointerController.Right;
            Assert.IsType<DesktopPointerController.DesktopPointerManager>(pointer);
            Assert.Same(pointer, input.PointerController.Left);
            pointer.IsMenuOpened = true;
            Assert.False(pointer.IsMenuOpened);
            Assert.IsType<SpectatorPlayerController>(input.PlayerController);

            var hand = new GameObject("Hand", typeof(DesktopInteractControllerAppearanceComponent));
            InteractControllerAppearance appearance = adapter.PlayerAppearance.ControllerAppearance.GetFrom(hand);
            appearance.HideControllerOnGrab = true;
            Assert.True(hand.GetComponent<DesktopInteractControllerAppearanceComponent>().hideControllerOnGrab);
            appearance.DestroyComponent();
            PlayerLoopRunner.Step();
            Assert.False(hand.GetComponent<DesktopInteractControllerAppearanceComponent>());
            (input.ObjectInteraction, input.PlayerController, input.PointerController) = previous;
        }
    }
}
