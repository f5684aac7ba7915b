/*
 * Builds the desktop player's scene objects at run time and wires them to each other. Build runs
 * the parts in a fixed order: the loading screen, the network manager, the desktop player and the
 * VR rig (shown by platform mode), the starter logos, the escape menu with its settings and
 * connection panel, the lobby, the warning popups and the command pipe. Several objects are built
 * inactive so their components wake only when shown. Add and Make take (field, value) pairs named
 * after the component's fields, as PlatformModeObjects' Desktop and Vr show.
 */
using System;
using System.Collections.Generic;
using Evvavo.Core;
using Evvavo.Desktop;
using Evvavo.DesktopEditor;
using Evvavo.DesktopInput;
using Evvavo.DesktopPlayer;
using Evvavo.Multiplayer;
using Evvavo.PlatformAdapter;
using Evvavo.UI;
using Evvavo.XR;
using TMPro;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Evvavo.Client.SceneBuilder;

namespace Evvavo.Client
{
    /// <summary>
    /// Builds what the desktop player's scene holds (see <see cref="SceneBuilder"/>): the loading
    /// screen, the escape menu with the settings and the multiplayer connection, the lobby, the
    /// warnings, the starter edition's logos, the desktop player, the VR mode's rig and the script
    /// telemetry. The desktop player is shown in every mode but VR, the rig and its warning in VR.
    /// </summary>
    public static class PlayerScreens
    {
        public static void Build()
        {
            BuildLoadingScreen();
            // The object stays inactive while its components are added, so the network manager's
            // Awake is put off until the transport is assigned and runs only at the
            // SetActive(true) below.
            var network = new GameObject("NetworkManager");
            network.SetActive(false);
            network.AddComponent<EvvavoNetworkManager>().NetworkConfig.NetworkTransport = network.AddComponent<UnityTransport>();
            network.SetActive(true);
            var session = new GameObject("SessionController").AddComponent<SessionController>();
            var smoothCamera = new GameObject("SmoothCamera", typeof(Camera), typeof(SmoothCamera)).GetComponent<SmoothCamera>();

            // Init must come first: the rig node assignment below reads the adapter's
            // PlayerController.
            InputAdapter.Instance.Init(new SpectatorAdapter());
            var player = new GameObject("DesktopPlayer", typeof(Camera));
            Add<DesktopPlayerController>(player, ("Camera", player.GetComponent<Camera>()));
            player.AddComponent<DesktopPointerControllerComponent>();
            GameObject rig = BuildRig();
            InputAdapter.Instance.PlayerController.Nodes.Rig = new PlayerController.PlayerNodes.RigNode { GameObject = rig };
            GameObject headsetWarning = Canvas("HeadsetNotFoundWarning", 20);
            Add<HeadsetNotFoundWarning>(headsetWarning, ("WarningRoot", Text(headsetWarning, "Warning", "HEADSET_NOT_FOUND").gameObject));
            // The null parent makes this a root object; its Awake shows the player or the rig and
            // warning at once by the current platform mode.
            Make<PlatformModeObjects>(null, "PlatformModeObjects", ("Desktop", new[] { player }), ("Vr", new[] { rig, headsetWarning }));

            GameObject logo = Canvas("StarterEdition", 10);
            GameObject sidebar = Child(logo, "LeftSidebar");
            // The sidebar starts hidden; only its transform goes to the logo manager.
            sidebar.SetActive(false);
            Add<StarterEditionDesktopLogoManager>(logo, ("_starterEditionLogo", Text(logo, "StarterEditionLogo", "STARTER_EDITION").gameObject), ("_leftSidebarCanvasTransform", sidebar.transform));

            BuildEscapeMenu(session, smoothCamera);
            BuildLobby();
            // Both warning handlers sit on this one canvas, but each gets its own popup child from
            // Popup.
            GameObject warnings = Canvas("Warnings", 30);
            (string, object)[] Popup(string name)
            {
                // Each call makes a new child, so every handler has its own popup and message
                // text.
                GameObject popup = Child(warnings, name);
                return new (string, object)[] { ("_errorPopupObject", popup), ("_errorMessageText", Text(popup, "Message")) };
            }

            Add<UsedWindowsBundlesOnLinuxHandler>(warnings, Popup("LinuxWarning"));
            Add<TypeNamesConflictingHandler>(warnings, Popup("TypeNamesWarning"));

            // The logger and the listener live on the pipe's object and both get the same pipe.
            CommandPipe pipe = Make<CommandPipe>(null, "CommandPipe");
            Add<PythonBlocklyLogger>(pipe.gameObject, ("_commandPipe", pipe));
            Add<CommandPipeListener>(pipe.gameObject, ("_commandPipe", pipe));
        }

        /// <summary>The loading screen (the VR loading scene's labels inside it) and what prints its status and logo.</summary>
        private static void BuildLoadingScreen()
        {
            GameObject screen = Canvas("LoadingScreen", 50);
            TMP_Text status = Text(screen, "Status");
            Image logo = Child(screen, "CustomLogo", typeof(Image)).GetComponent<Image>();
            // The status label and custom logo made here are the same objects LoadingPrinter gets
            // below, so the printer reads what the loading screen shows.
            Add<LoadingScreen>(screen, ("_progressBar", Slider(screen, "Progress")), ("_progressLabel", Text(screen, "Percent")), ("_progressStatusLabel", status),
                ("_evvavoLogo", Child(screen, "Logo", typeof(Image)).GetComponent<Image>()), ("_customLogo", logo));
            // LoadingScene uses legacy UI Text and Image lists, one entry each, all under the
            // loading screen.
            Make<LoadingScene>(screen, "LoadingScene", ("_textFields", new List<Text> { Child(screen, "SceneStatus", typeof(Text)).GetComponent<Text>() }),
                ("_customImages", new List<Image> { Child(screen, "SceneCustomLogo", typeof(Image)).GetComponent<Image>() }),
                ("_evvavoLogos", new List<Image> { Child(screen, "SceneLogo", typeof(Image)).GetComponent<Image>() }));
            // Status and Logo match this class's public field names, so the pairs fill them.
            Add<LoadingPrinter>(screen, ("Status", status), ("Logo", logo));
        }

        /// <summary>The VR player's rig with its move types (teleport first, the fallback) and the VR starter logo; inactive.</summary>
        private static GameObject BuildRig()
        {
            var rig = new GameObject("XRRig");
            // The rig stays inactive so its components wake only when PlatformModeObjects shows it
            // in VR.
            rig.SetActive(false);
            var teleport = rig.AddComponent<EvvavoXRPlayerMoveType>();
            teleport.LocalizationNameKey = "TELEPORT";
            var locomotion = rig.AddComponent<EvvavoXRPlayerMoveTypeLocomotion>();
            locomotion.LocalizationNameKey = "LOCOMOTION";
            var handler = rig.AddComponent<EvvavoXRPlayerMoveTypeHandler>();
            // Teleport is listed first and is also the fallback move type.
            handler.MoveTypes.AddRange(new[] { teleport, locomotion });
            handler.FallbackMoveType = teleport;
            rig.AddComponent<EvvavoXRRigController>();
            // worldPositionStays false keeps the logo's local placement when it is parented to the
            // rig.
            new GameObject("StarterEditionLogo", typeof(Animator), typeof(StarterEditionVrLogoManager)).transform.SetParent(rig.transform, false);
            return rig;
        }

        /// <summary>
        /// The escape menu (hidden until Escape): the mode switches, Settings, Exit and the
        /// connection to a host; the settings beside it; the controller that takes the Escape key.
        /// </summary>
        private static void BuildEscapeMenu(SessionController session, SmoothCamera smoothCamera)
        {
            GameObject canvas = Canvas("EscapeMenu", 40);
            // This CanvasGroup is handed to DesktopEscapeMenu as its Canvas; the canvas itself
            // starts inactive.
            var group = canvas.AddComponent<CanvasGroup>();
            canvas.SetActive(false);
            GameObject main = Child(canvas, "Main");
            GameObject menu = Child(main, "Menu");
            AdvancedButton Button(string name, UnityAction action)
            {
                // Containers and Clicked are set on creation so Clicked is not null when the
                // listener is added.
                var button = Make<AdvancedButton>(menu, name, ("Containers", new GraphicTintContainer[0]), ("Clicked", new UnityEvent()));
                button.Clicked.AddListener(action);
                return button;
            }

            var escapeMenu = menu.AddComponent<EscapeMenu>();
            escapeMenu.ProjectDescriptionText = Text(menu, "Description");
            (escapeMenu.VRButton, escapeMenu.NettledeskButton, escapeMenu.ARButton, escapeMenu.DEButton) =
                (Button("VR", escapeMenu.SwitchToVR), Button("NettleDesk", escapeMenu.SwitchToNettleDesk), Button("AR", escapeMenu.SwitchToAR), Button("Editor", escapeMenu.SwitchToDesktopEditor));
            (escapeMenu.DPFromVRButton, escapeMenu.DPFromNettledeskButton, escapeMenu.DPFromARButton) =
                (Button("FromVR", escapeMenu.SwitchToDesktopPlayer), Button("FromNettleDesk", escapeMenu.SwitchToDesktopPlayer), Button("FromAR", escapeMenu.SwitchToDesktopPlayer));
            // The Settings button's lambda reads escape only when clicked, so escape can be
            // assigned at the end of this method.
            DesktopEscapeMenu escape = null;
            escapeMenu.SettingsButton = Button("Settings", () => escape.SwitchSettings());
            // The Exit button is not stored on the escape menu; only its click is wired.
            Button("Exit", escapeMenu.Exit);
            BuildConnection(main);

            // Settings are built before DesktopEscapeMenu because it needs the settings' transform
            // and CanvasGroup.
            GameObject settings = BuildSettings(main, session, smoothCamera);
            escape = Make<DesktopEscapeMenu>(null, "DesktopEscapeMenu", ("Canvas", group), ("MainContainer", main.transform), ("MenuContainer", menu.transform),
                ("SettingsContainer", settings.transform), ("SettingsContainerCanvasGroup", settings.GetComponent<CanvasGroup>()));
            escape.gameObject.AddComponent<DesktopPopupController>();
        }

        /// <summary>The settings panel, inactive: each field the settings show per mode, the VR menus among them.</summary>
        private static GameObject BuildSettings(GameObject parent, SessionController session, SmoothCamera smoothCamera)
        {
            GameObject settings = Child(parent, "Settings");
            // With alpha 0 the settings start transparent; this CanvasGroup goes to
            // DesktopEscapeMenu as SettingsContainerCanvasGroup.
            settings.AddComponent<CanvasGroup>().alpha = 0;
            GameObject Field(string name) => Child(settings, name);
            // This local Dropdown hides SceneBuilder's generic one and always asks for a
            // TMP_Dropdown.
            TMP_Dropdown Dropdown(GameObject field, string name) => Dropdown<TMP_Dropdown>(field, name);
            // One selection circle serves EvvavoXRSettings and both VR apply animations below.
            var circle = Make<SelectionCircleAnimations>(settings, "SelectionCircle");

            TMP_Dropdown modes = Dropdown(Field("PlatformModeField"), "PlatformMode");
            Add<LocalizedDropdown>(modes.gameObject, ("_items", new LocalizedDropdownItem[0]));
            // Only Desktop, VR and NettleDesk are offered; picking one calls
            // session.SetPlatformMode through PlatformModeChanged.
            var modeItems = new[] { (PlatformMode.Desktop, "MULTIPLAYER_DESKTOP"), (PlatformMode.VR, "MULTIPLAYER_VR"), (PlatformMode.NettleDesk, "MULTIPLAYER_NETTLEDESK") };
            Add<PlatformModeDropdown>(modes.gameObject, ("_options", Array.ConvertAll(modeItems, x => new PlatformModeDropdownItem
                { TargetPlatformMode = x.Item1, SmartLocalizationKey = x.Item2, ImageContainers = new List<LocalizationImageContainer>() })), ("PlatformModeChanged", new UnityEventPlatformMode()))
                .PlatformModeChanged.AddListener(session.SetPlatformMode);

            GameObject fieldOfView = Field("FieldOfViewField");
            // The slider's range comes from SmoothCamera's minimum and maximum field of view.
            Slider slider = Slider(fieldOfView, "FieldOfView", SmoothCamera.MinFovAngle, SmoothCamera.MaxFovAngle);
            GameObject smoothCameraField = Field("SmoothCameraField");
            Toggle smooth = Toggle(smoothCameraField, "SmoothCamera");
            GameObject stylusEmulation = Field("StylusEmulationField");
            Toggle stylus = Toggle(stylusEmulation, "StylusEmulation");
            GameObject emulation = Field("EmulationControllerField");
            GameObject pointer = Field("UseNativePointerDirectionField");
            GameObject renderMode = Field("OpenXRRenderModeField");
            var menu = Add<SettingsMenu>(settings, ("SmoothCamera", smoothCamera), ("FieldOfViewSlider", slider), ("SmoothCameraToggle", smooth),
                ("StylusEmulationToggle", stylus), ("EmulationControllerField", emulation), ("SmoothCameraField", smoothCameraField), ("StylusEmulationField", stylusEmulation),
                ("FieldOfViewField", fieldOfView), ("OpenXRRenderModeField", renderMode), ("UseNativePointerDirectionField", pointer));
            // The listeners are added after SettingsMenu exists because they call its methods.
            slider.onValueChanged.AddListener(menu.OnFieldOfViewValueChanged);
            smooth.onValueChanged.AddListener(menu.OnSmoothCameraValueChanged);
            stylus.onValueChanged.AddListener(menu.OnStylusEmulationChanged);
            Add<Evvavo.DesktopEditor.UI.EvvavoXRSettings>(settings, ("HeadsetNamesDropdown", Dropdown(emulation, "Headset")), ("_pointerDirectionDropdown", Dropdown(pointer, "PointerDirection")),
                ("_selectionAnimations", circle));
            Add<OpenXRRenderModeSettings>(settings, ("IsSinglePassToggle", Toggle(renderMode, "SinglePass")));
            GameObject runtimes = Field("RuntimeField");
            Add<OpenXRActiveRuntimeSettings>(settings, ("ActiveRuntimesDropdown", Dropdown(runtimes, "Runtime")), ("ActiveRuntimesDropdownContainer", runtimes));
            GameObject moveTypes = Field("MoveTypeField");
            GameObject vignettes = Field("VignetteField");
            Add<VRPlayerMoveTypeSettings>(settings, ("MoveTypeDropdown", Dropdown(moveTypes, "MoveType")), ("VignetteTypeDropdown", Dropdown(vignettes, "Vignette")),
                ("MoveTypeDropdownContainer", moveTypes), ("VignetteTypeDropdownContainer", vignettes), ("MoveTypeApplyAnimation", circle), ("VignetteApplyAnimation", circle));
            GameObject notification = Child(settings, "Notification");
            Add<MenuNotificationMessage>(notification, ("TextField", Text(notification, "Text")), ("PanelRectTransform", notification.transform));
            // The panel is hidden after its components are added; it already sits under the
            // inactive escape canvas, so this keeps it hidden once the menu is shown.
            settings.SetActive(false);
            return settings;
        }

        /// <summary>The address of a host, the button that connects to it and the screen that waits for the connection.</summary>
        private static void BuildConnection(GameObject parent)
        {
            GameObject panel = Child(parent, "Multiplayer");
            TMP_InputField address = InputField(panel, "Address");
            // InputFieldIpValidation is added to the address field that ConnectionButton reads.
            Add<InputFieldIpValidation>(address.gameObject);
            GameObject screen = Child(panel, "Connecting");
            Button back = Button(screen, "Back", "BACK");
            Button cancel = Button(screen, "Cancel", "CANCEL");
            var connecting = Add<ConnectingToServerScreen>(screen, ("_connectionText", Text(screen, "Connection").gameObject), ("_errorText", Text(screen, "Error", "MULTIPLAYER_CONNECTIONERROR").gameObject),
                ("_backButton", back.gameObject), ("_cancelButton", cancel.gameObject), ("OnConnectionError", new UnityEvent()), ("OnConnectionCanceled", new UnityEvent()));
            // Back hides the waiting screen only; Cancel goes through
            // ConnectingToServerScreen.Cancel, and its OnConnectionCanceled event hides the
            // screen.
            back.onClick.AddListener(() => screen.SetActive(false));
            cancel.onClick.AddListener(connecting.Cancel);
            connecting.OnConnectionCanceled.AddListener(() => screen.SetActive(false));
            // The waiting screen starts hidden; ConnectionButton gets it together with the address
            // field.
            screen.SetActive(false);
            Add<ConnectionButton>(Button(panel, "Connect", "CONNECT").gameObject, ("_ipInputField", address), ("_connectionScreen", screen));
        }

        /// <summary>The host's lobby: its players, one row each, and the button that starts the project; inactive.</summary>
        private static void BuildLobby()
        {
            GameObject canvas = Canvas("Lobby", 30);
            // The lobby starts hidden; Program.Start activates its root once the project is loaded
            // when --host is given.
            canvas.SetActive(false);
            GameObject lobby = Child(canvas, "Lobby");
            GameObject row = Child(lobby, "Player");
            Text(row, "Nickname");
            Button(row, "Kick", "KICK");
            // The inactive row is a template given for both the host's row and the other players'
            // rows.
            row.SetActive(false);
            // The Ip and PlayersCount labels are cast to TextMeshProUGUI because the lobby's
            // fields have that type; the cast throws if Text returns another TMP_Text.
            Add<EvvavoNetworkLobbyUI>(lobby, ("_connectedHostPlayerUI", row), ("_connectedPlayerUi", row), ("_lobbyUiRoot", Child(lobby, "Players").transform),
                ("_startSessionButton", Button(lobby, "Start", "START")), ("_ip", (TextMeshProUGUI) Text(lobby, "Ip")), ("_playersCounter", (TextMeshProUGUI) Text(lobby, "PlayersCount")),
                ("Selection", Child(lobby, "Selection").transform), ("ServerBlock", Child(lobby, "Server")));
        }

        /// <summary>Shows the objects of the platform mode in use: the VR mode's in VR, the desktop's in the other modes.</summary>
        private class PlatformModeObjects : MonoBehaviour
        {
            public GameObject[] Desktop;
            public GameObject[] Vr;

            private void Awake()
            {
                // Show runs once at Awake for the current mode and again on each change of the
                // static event.
                ProjectData.PlatformModeChanged += Show;
                Show(ProjectData.PlatformMode);
            }

            private void Show(PlatformMode mode)
            {
                // Any mode but VR counts as desktop, so NettleDesk and AR show the desktop
                // objects.
                Array.ForEach(Desktop, x => x.SetActive(mode != PlatformMode.VR));
                Array.ForEach(Vr, x => x.SetActive(mode == PlatformMode.VR));
            }

            /// <summary>
            /// Unsubscribing matters because the event is static and would keep calling a destroyed
            /// component.
            /// </summary>
            private void OnDestroy() => ProjectData.PlatformModeChanged -= Show;
        }

        /// <summary>Prints the loading screen's status and custom logo as they change, since the load ends before typed lines are read.</summary>
        private class LoadingPrinter : MonoBehaviour
        {
            public TMP_Text Status;
            public Image Logo;

            private void Awake()
            {
                // Both handlers are static events, so OnDestroy removes them.
                ProjectLoadSystem.LoadingStarted += OnLoadingStarted;
                ProjectLoadSystem.ProgressChanged += OnProgressChanged;
            }

            private void OnLoadingStarted(LoadingScreenInfo info)
            {
                // The logo's size is printed only when the image is active and has a sprite; a 1x1
                // placeholder texture would print as 1x1.
                if (Logo.isActiveAndEnabled && Logo.sprite)
                {
                    Console.WriteLine($"loading logo {Logo.sprite.texture.width}x{Logo.sprite.texture.height}");
                }
            }

            private void OnProgressChanged(float progress, string status)
            {
                // The label's current text is printed, not the status argument, and only while the
                // label is active and enabled.
                if (Status.isActiveAndEnabled)
                {
                    Console.WriteLine("loading " + Status.text);
                }
            }

            private void OnDestroy()
            {
                ProjectLoadSystem.LoadingStarted -= OnLoadingStarted;
                ProjectLoadSystem.ProgressChanged -= OnProgressChanged;
            }
        }
    }
}
