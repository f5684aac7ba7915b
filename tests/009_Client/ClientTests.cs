using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Desktop.Scripts.DesktopPopup;
using Evvavo;
using Evvavo.Client;
using Evvavo.Core;
using Evvavo.Desktop;
using Evvavo.Data;
using Evvavo.Multiplayer;
using Evvavo.UI;
using Newtonsoft.Json.Linq;
using OpenXR.Extensions;
using TMPro;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PlatformTests
{
    public partial class ClientTests
    {
        private const string Table = "Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable";

        /// <summary>
        /// Adds the component to an inactive object, sets its fields as a scene would, then wakes it.
        /// </summary>
        private static T Make<T>(params (string Field, object Value)[] fields) where T : Component
        {
            var gameObject = new GameObject(typeof(T).Name, typeof(RectTransform));
            gameObject.SetActive(false);
            var component = gameObject.AddComponent<T>();
            foreach ((string field, object value) in fields)
            {
                typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
            }

            gameObject.SetActive(true);
            return component;
        }

        private static T Ui<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name, typeof(RectTransform)).AddComponent<T>();

        /// <summary>
        /// A one-scene project of coffee tables, its first object named by the given JSON changes.
        /// </summary>
        private static string WriteProject(string json, params (string Name, byte[] Data)[] files)
        {
            string folder = Directory.CreateTempSubdirectory("client").FullName;
            var project = JObject.Parse("{ProjectId: 7, ProjectName: 'P', Objects: [{Id: 1, Name: {en: 'Coffee Table'}, Type: '" + Table + "'}]," +
                                        "Scenes: [{Id: 1, SceneObjects: [{InstanceId: 1, Name: 'Coffee Table', ObjectId: 1}, {InstanceId: 2, Name: 'Coffee Table', ObjectId: 1}]}]}");
            project.Merge(JObject.Parse(json), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Merge });
            File.WriteAllText(Path.Combine(folder, "project.json"), project.ToString());
            foreach ((string name, byte[] data) in files)
            {
                File.WriteAllBytes(Path.Combine(folder, name), data);
            }

            return Path.Combine(folder, "project.json");
        }

        [Fact]
        public void TheLoadingScreenFollowsTheStartsLoadAndShowsTheProjectsLogo()
        {
            Scenes.Reset();
            var progress = new List<float>();
            var screen = Make<LoadingScreen>(("_progressBar", Ui<Slider>()), ("_progressLabel", Ui<TextMeshProUGUI>()), ("_progressStatusLabel", Ui<TextMeshProUGUI>()),
                ("_evvavoLogo", Ui<Image>()), ("_customLogo", Ui<Image>()));
            Action<float, string> record = (value, _) => progress.Add(screen.Progress);
            ProjectLoadSystem.ProgressChanged += record;
            byte[] png = { 0x89, (byte) 'P', (byte) 'N', (byte) 'G', 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 64, 0, 0, 0, 32 };

            Evvavo.Client.Program.LoadProject(WriteProject("{ProjectConfigurations: [{Id: 3, LoadingScreenLogo: 'logo.png'}]}", ("logo.png", png)), 0, GameMode.Play);
            ProjectLoadSystem.ProgressChanged -= record;

            Assert.Equal(new[] { 0.5f, 1f }, progress);
            Assert.Equal("100%", screen.ProgressText);
            Assert.False(screen.gameObject.activeSelf);
            Image logo = (Image) typeof(LoadingScreen).GetField("_customLogo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            Assert.True(logo.gameObject.activeSelf);
            Assert.Equal(64, logo.sprite.texture.width);
        }

        [Fact]
        public void PopupsShowOneAtATimeAndQuittingAsksFirst()
        {
            Scenes.Reset();
            var prefab = new GameObject("popup", typeof(RectTransform));
            var popup = prefab.AddComponent<DesktopPopup>();
            popup.Title = Ui<TextMeshProUGUI>();
            popup.Description = Ui<TextMeshProUGUI>();
            (popup.OkButton, popup.OkButtonText) = (Ui<Button>(), Ui<TextMeshProUGUI>());
            (popup.SecondButton, popup.SecondButtonText) = (Ui<Button>(), Ui<TextMeshProUGUI>());
            (popup.CancelButton, popup.CancelButtonText) = (Ui<Button>(), Ui<TextMeshProUGUI>());
            foreach (Component part in new Component[] { popup.Title, popup.Description, popup.OkButton, popup.OkButtonText, popup.SecondButton, popup.SecondButtonText, popup.CancelButton, popup.CancelButtonText })
            {
                part.transform.SetParent(prefab.transform, false);
            }

            prefab.SetActive(false);
            var manager = Ui<DesktopPopupManager>();
            manager.DesktopPopupTwoButtonsPrefab = manager.DesktopPopupThreeButtonsPrefab = prefab;
            PlayerLoopRunner.Step();
            DesktopPopup Shown() => manager.GetComponentsInChildren<DesktopPopup>(true).Single();

            var second = 0;
            DesktopPopups.ShowSceneTemplateChangedPopup();
            DesktopPopupManager.ShowDoubleButtonPopup("QUESTION", "YES", () => second++, "NO", null);
            Assert.Equal("SCENE_TEMPLATE_CHANGED", Shown().Description.text);
            Shown().CancelButton.onClick.Invoke();
            PlayerLoopRunner.Step();
            Assert.Equal("QUESTION", Shown().Description.text);
            Shown().SecondButton.onClick.Invoke();
            PlayerLoopRunner.Step();
            Assert.Equal(1, second);
            Assert.Empty(manager.GetComponentsInChildren<DesktopPopup>(true));

            Application.Quit();
            Assert.False(PlayerLoopRunner.QuitRequested);
            Assert.Equal("EXIT_CONFIRMATION", Shown().Description.text);
            Shown().SecondButton.onClick.Invoke();
            Assert.True(PlayerLoopRunner.QuitRequested);
        }

        [Fact]
        public void TheStarterEditionListsOnlyTheDesktopMode()
        {
            Scenes.Reset();
            var gameObject = new GameObject("modes", typeof(RectTransform));
            gameObject.SetActive(false);
            var dropdown = gameObject.AddComponent<TMP_Dropdown>();
            gameObject.AddComponent<LocalizedDropdown>().Items = new LocalizedDropdownItem[0];
            var modes = gameObject.AddComponent<PlatformModeDropdown>();
            typeof(PlatformModeDropdown).GetField("_options", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(modes, new[] { PlatformMode.Desktop, PlatformMode.VR, PlatformMode.NettleDesk }
                .Select(x => new PlatformModeDropdownItem { TargetPlatformMode = x, SmartLocalizationKey = x.ToString(), ImageContainers = new List<LocalizationImageContainer>() }).ToArray());

            gameObject.SetActive(true);

            Assert.True(LicenseInfo.IsDemo);
            Assert.Equal(new[] { "Desktop" }, dropdown.options.Select(x => x.text));
        }

        [Fact]
        public void PickingTheFirstAvailableRuntimeActivatesItAndTheUnavailableEntryIsIgnored()
        {
            Scenes.Reset();
            ProjectData.PlatformMode = PlatformMode.VR;
            var installed = new[] { new OpenXRRuntimeBase("A"), new OpenXRRuntimeBase("B") };
            OpenXRRuntimeSelector.AvailableRuntimes.AddRange(installed);
            OpenXRRuntimeSelector.SetActiveRuntime(new OpenXRRuntimeBase("Removed"));
            Make<MenuNotificationMessage>(("TextField", Ui<TextMeshProUGUI>()), ("PanelRectTransform", Ui<Image>().rectTransform));
            var dropdown = Ui<TMP_Dropdown>();
            Make<OpenXRActiveRuntimeSettings>(("ActiveRuntimesDropdown", dropdown), ("ActiveRuntimesDropdownContainer", new GameObject("container")));
            Assert.Equal(new[] { "Removed", "A", "B" }, dropdown.options.Select(x => x.text));

            dropdown.onValueChanged.Invoke(0);
            dropdown.value = 1;

            Assert.Same(installed[0], OpenXRRuntimeSelector.GetActiveRuntime());
            OpenXRRuntimeSelector.AvailableRuntimes.Clear();
            ProjectData.PlatformMode = PlatformMode.Desktop;
        }

        [Fact]
        public void ScriptErrorsAndExecutedLinesReachTheHostsPipe()
        {
            Scenes.Reset();
            string pipeName = "client-test-" + Guid.NewGuid().ToString("N");
            using var server = new NamedPipeServerStream(pipeName, PipeDirection.In);
            Task connected = server.WaitForConnectionAsync();
            CommandPipe.PipeName = pipeName;
            var pipe = Ui<CommandPipe>();
            Make<PythonBlocklyLogger>(("_commandPipe", pipe));
            string code = "table = Collection.Get(1)\nname = table.GetType().Name\nundefined_call()\n";

            Evvavo.Client.Program.LoadProject(WriteProject("{Scenes: [{PythonLogic: 'logic.py'}]}", ("logic.py", System.Text.Encoding.UTF8.GetBytes(code))), 0, GameMode.Play);
            PlayerLoopRunner.Run(1.5f);
            UnityEngine.Object.Destroy(pipe.gameObject);
            PlayerLoopRunner.Step();
            CommandPipe.PipeName = null;

            connected.Wait();
            List<JObject> commands = new StreamReader(server).ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(JObject.Parse).ToList();
            JObject error = commands.Single(x => (string) x["type"] == "ScriptError");
            Assert.Equal(3, (int) error["data"]["lineNumber"]);
            Assert.Equal("logic", (string) error["data"]["objectId"]);
            Assert.Contains("undefined_call", (string) error["data"]["text"]);
            Assert.Equal(new[] { 1, 2 }, commands.Where(x => (string) x["type"] == "ScriptExecutionLine").SelectMany(x => x["data"].Values<int>()).OrderBy(x => x));
        }

        [Fact]
        public void ObjectsNotReadyForLinuxAreWarnedOfOnceTheSceneIsLoaded()
        {
            Scenes.Reset();
            var message = Ui<TextMeshProUGUI>();
            var popup = new GameObject("popup", typeof(RectTransform));
            ((RectTransform) popup.transform).sizeDelta = new Vector2(300, 40);
            Make<UsedWindowsBundlesOnLinuxHandler>(("_errorPopupObject", popup), ("_errorMessageText", message));
            Assert.False(popup.activeSelf);

            Evvavo.Client.Program.LoadProject(WriteProject("{Objects: [{LinuxReady: false}]}"), 0, GameMode.Play);

            Assert.True(popup.activeSelf);
            Assert.Equal("SOME_OBJECTS_IS_NOT_LINUX_READY_MESSAGE", message.text);
            PlayerLoopRunner.Step();
            Assert.Equal(300, ((RectTransform) popup.transform).sizeDelta.x);
            PlayerLoopRunner.Run(6);
            Assert.False(message.gameObject.activeSelf);
            Assert.Equal(30, ((RectTransform) popup.transform).sizeDelta.x);
        }

        private static class First
        {
            public class Item
            {
            }
        }

        private static class Second
        {
            public class Item
            {
            }
        }

        [Fact]
        public void TypesSharingANameAreWarnedOf()
        {
            Scenes.Reset();
            var message = Ui<TextMeshProUGUI>();
            var popup = new GameObject("popup", typeof(RectTransform));
            Make<TypeNamesConflictingHandler>(("_errorPopupObject", popup), ("_errorMessageText", message));

            ProjectSaveSystem.CheckTypeNames(new[] { typeof(First.Item), typeof(Second.Item), typeof(ClientTests) });

            Assert.True(popup.activeSelf);
            Assert.Equal("WARNING_CONFLICTING_TYPENAMES", message.text);
        }
    
        private static EvvavoNetworkManager Manager(string nickname)
        {
            var manager = new GameObject(nickname).AddComponent<EvvavoNetworkManager>();
            manager.Nickname = nickname;
            manager.NetworkConfig.NetworkTransport = manager.gameObject.AddComponent<UnityTransport>();
            return manager;
        }

        [Fact]
        public void ConnectingToAnAddressWithoutAHostGivesUp()
        {
            Scenes.Reset();
            EvvavoNetworkManager manager = Manager("Me");
            var field = Make<TMP_InputField>();
            field.gameObject.AddComponent<InputFieldIpValidation>();
            GameObject Part(string name) => Ui<TextMeshProUGUI>(name).gameObject;
            var screen = Make<ConnectingToServerScreen>(("_connectionText", Part("connecting")), ("_errorText", Part("error")), ("_backButton", Part("back")), ("_cancelButton", Part("cancel")));
            var errors = 0;
            screen.OnConnectionError = new UnityEngine.Events.UnityEvent();
            screen.OnConnectionError.AddListener(() => errors++);
            screen.gameObject.SetActive(false);
            var gameObject = new GameObject("connect", typeof(RectTransform));
            gameObject.SetActive(false);
            var connect = gameObject.AddComponent<ConnectionButton>();
            typeof(ConnectionButton).GetField("_ipInputField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(connect, field);
            typeof(ConnectionButton).GetField("_connectionScreen", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(connect, screen.gameObject);
            gameObject.SetActive(true);

            Assert.Equal('\0', field.onValidateInput("", 0, 'x'));
            Assert.Equal(':', field.onValidateInput("", 0, ':'));
            field.text = "127.0.0.1:7001";
            Assert.True(gameObject.GetComponent<Button>().interactable);
            connect.OnPointerClick(null);
            Assert.True(manager.IsClient);
            PlayerLoopRunner.Run(6);

            Assert.False(manager.IsClient);
            Assert.Equal(1, errors);
            Assert.Equal(7001, ((UnityTransport) manager.NetworkConfig.NetworkTransport).ConnectionData.Port);
        }

        [Fact]
        public void TheHostsLobbyListsItsPlayersAndKicksAndStarts()
        {
            Scenes.Reset();
            EvvavoNetworkManager client = Manager("Guest");
            EvvavoNetworkManager host = Manager("Host");
            host.StartHost();
            var row = Ui<TextMeshProUGUI>("row");
            Ui<Button>().transform.SetParent(row.transform, false);
            row.gameObject.SetActive(false);
            var root = new GameObject("root", typeof(RectTransform)).transform;
            var start = Ui<Button>();
            var counter = Ui<TextMeshProUGUI>();
            Make<EvvavoNetworkLobbyUI>(("_connectedHostPlayerUI", row.gameObject), ("_connectedPlayerUi", row.gameObject), ("_lobbyUiRoot", root), ("_startSessionButton", start),
                ("_ip", Ui<TextMeshProUGUI>()), ("_playersCounter", counter), ("Selection", Ui<Image>().rectTransform), ("ServerBlock", new GameObject("server")));
            PlayerLoopRunner.Step();
            string[] Rows() => root.GetComponentsInChildren<TMP_Text>().Select(x => x.text).ToArray();
            Assert.Equal(new[] { "Host" }, Rows());

            var disconnected = 0;
            client.Disconnected += () => disconnected++;
            client.StartClient();
            PlayerLoopRunner.Step();
            Assert.Equal(new[] { "Host", "Player 1" }, Rows());
            Assert.Equal("2/8", counter.text);
            root.GetComponentsInChildren<Button>().Single().onClick.Invoke();
            PlayerLoopRunner.Step();
            Assert.Equal(new[] { "Host" }, Rows());
            Assert.Equal(1, disconnected);

            start.onClick.Invoke();
            Assert.Equal(GameMode.Play, ProjectData.GameMode);
        }
    }
}
