/*
 * Drives the client end to end from xUnit facts. Each fact writes a small project to a temporary
 * folder and opens it through Client.Start, which resets the scenes and captures what the start
 * prints. It then feeds typed lines such as key, click and show, and checks the printed screen
 * description. Timed behaviour is moved on with PlayerLoopRunner.Run or Step between inputs. Two
 * facts open a named pipe as the host's end and read JSON lines from it until a message of the
 * wanted type arrives. In this file every fact begins with a fresh Client.Start, because the facts
 * read static state such as NetworkManager.Singleton and InputAdapter.Instance.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading.Tasks;
using Desktop.Scripts.DesktopPopup;
using Evvavo;
using Evvavo.Core;
using Evvavo.DesktopInput;
using Evvavo.PlatformAdapter;
using Newtonsoft.Json.Linq;
using Unity.Netcode;
using Unity.Netcode.Transports.UTP;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;
using Xunit;

namespace PlatformTests
{
    public partial class ClientTests
    {
        /// <summary>
        /// Type name of the base project's only object definition; both scene objects refer to it
        /// through ObjectId 1.
        /// </summary>
        private const string Table = "Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable";

        /// <summary>
        /// A one-scene project of two coffee tables, changed by the given JSON (merged), with the given files beside it.
        /// </summary>
        private static string WriteProject(string json, params (string Name, byte[] Data)[] files)
        {
            // Each call gets a new temporary folder, so projects and side files from earlier facts
            // never mix.
            string folder = Directory.CreateTempSubdirectory("client").FullName;
            var project = JObject.Parse("{ProjectId: 7, ProjectName: 'P', Objects: [{Id: 1, Name: {en: 'Coffee Table'}, Type: '" + Table + "'}]," +
                                        "Scenes: [{Id: 1, SceneObjects: [{InstanceId: 1, Name: 'Coffee Table', ObjectId: 1}, {InstanceId: 2, Name: 'Coffee Table', ObjectId: 1}]}]}");
            // Arrays merge by index. '{Objects: [{LinuxReady: false}]}' changes the first object
            // definition in place instead of replacing the array, and '{Scenes: [{...}, {Id: 2,
            // ...}]}' adds fields to scene 1 and appends a second scene.
            project.Merge(JObject.Parse(json), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Merge });
            // Side files are written next to project.json, and the JSON refers to them by bare
            // file name, such as 'logo.png' or 'logic.py'.
            File.WriteAllText(Path.Combine(folder, "project.json"), project.ToString());
            foreach ((string name, byte[] data) in files)
            {
                File.WriteAllBytes(Path.Combine(folder, name), data);
            }

            // The returned path is what the facts pass to Client.Start or Program.Main.
            return Path.Combine(folder, "project.json");
        }

        [Fact]
        public void TheLoadingScreenPrintsItsProgressAndTheProjectsLogo()
        {
            byte[] png = { 0x89, (byte) 'P', (byte) 'N', (byte) 'G', 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 64, 0, 0, 0, 32 };

            // The project configuration names the logo file; the start prints a logo line and then
            // one loading line per scene object.
            string printed = Client.Start(WriteProject("{ProjectConfigurations: [{Id: 3, LoadingScreenLogo: 'logo.png'}]}", ("logo.png", png)));

            // The logo line comes first, reporting 64x32, then 'loading n/total name' for each of
            // the two coffee tables. Carriage returns are stripped so the check holds with either
            // line ending.
            Assert.Equal("loading logo 64x32\nloading 1/2 Coffee Table\nloading 2/2 Coffee Table\n", printed.Replace("\r", ""));
            // The loading screen is no longer shown once the start has returned.
            Assert.DoesNotContain("screen LoadingScreen", Client.Type("show"));
            // With the status hidden and no logo configured, the start prints nothing at all.
            Assert.Equal("", Client.Start(WriteProject("{ProjectConfigurations: [{Id: 3, LoadingScreenStatusVisible: false}]}")));
        }

        [Fact]
        public void ExitAsksForConfirmationOnceTheEarlierPopupIsClosed()
        {
            Client.Start(WriteProject("{}"));
            // Escape opens the menu that holds the Exit button.
            Client.Type("key Escape");
            // Another popup is opened before Exit is clicked.
            DesktopPopups.ShowSceneTemplateChangedPopup();

            // While that popup is open, clicking Exit does not show the confirmation yet.
            string shown = Client.Type("click Exit", "show");
            Assert.Contains("text Description \"SCENE_TEMPLATE_CHANGED\"", shown);
            Assert.DoesNotContain("EXIT_CONFIRMATION", shown);

            // Closing the earlier popup with Cancel brings up the waiting exit confirmation.
            shown = Client.Type("click Cancel", "show");
            Assert.Contains("text Description \"EXIT_CONFIRMATION\"", shown);
            Assert.Contains("button Second \"EXIT\"", shown);
            // A quit is requested only when the second button, EXIT, is clicked, not when the
            // popup opens.
            Assert.False(PlayerLoopRunner.QuitRequested);
            Client.Type("click Second");
            Assert.True(PlayerLoopRunner.QuitRequested);
        }

        [Fact]
        public void TheConnectionScreenGivesUpOnAnAddressWhereNoHostListens()
        {
            Client.Start(WriteProject("{}"));

            Assert.Contains("field Address \"127.0.0.1:7001\" focused", Client.Type("key Escape", "click Address", "type x127.0.0.1:7001", "show"));
            // Connect starts the network client and shows the connecting text.
            Assert.Contains("text Connection \"MULTIPLAYER_CONNECTINGTOHOST\"", Client.Type("click Connect", "show"));
            Assert.True(NetworkManager.Singleton.IsClient);
            // No host listens on that port; after six seconds of loop time the error text and a
            // Back button are expected, with the network client stopped.
            PlayerLoopRunner.Run(6);

            string shown = Client.Type("show");
            Assert.Contains("text Error \"MULTIPLAYER_CONNECTIONERROR\"", shown);
            Assert.Contains("button Back \"BACK\"", shown);
            Assert.False(NetworkManager.Singleton.IsClient);
            // The port typed into the field still sits in the transport's connection data after
            // the failure.
            Assert.Equal(7001, ((UnityTransport) NetworkManager.Singleton.NetworkConfig.NetworkTransport).ConnectionData.Port);
            Assert.DoesNotContain("Connecting", Client.Type("click Back", "show"));
        }

        [Fact]
        public void ObjectsNotReadyForLinuxAreWarnedOfOnceTheSceneIsLoaded()
        {
            // Merged into the first object definition, so both coffee tables are flagged as not
            // ready for Linux.
            Client.Start(WriteProject("{Objects: [{LinuxReady: false}]}"));

            // The warning is shown on the Warnings screen right after the start.
            Assert.Contains("screen Warnings\n  text Message \"SOME_OBJECTS_IS_NOT_LINUX_READY_MESSAGE\"", Client.Type("show").Replace("\r", ""));
            // After six seconds of loop time the warning is no longer shown.
            PlayerLoopRunner.Run(6);
            Assert.DoesNotContain("NOT_LINUX_READY", Client.Type("show"));
        }

        /// <summary>
        /// First.Item and Second.Item share the simple name Item while their full names differ.
        /// </summary>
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
            Client.Start(WriteProject("{}"));

            // ClientTests has a unique name; the two Item types are the clash expected to raise
            // the warning.
            ProjectSaveSystem.CheckTypeNames(new[] { typeof(First.Item), typeof(Second.Item), typeof(ClientTests) });

            Assert.Contains("text Message \"WARNING_CONFLICTING_TYPENAMES\"", Client.Type("show"));
        }

        [Fact]
        public void AScriptErrorReachesTheHostsPipe()
        {
            using StreamReader pipe = StartWithPipe("table = Collection.Get(1)\nundefined_call()\n");
            Client.Type("key Escape");

            // Next skips any other message types that arrive first.
            JObject error = Next(pipe, "ScriptError");
            // lineNumber counts from 1: undefined_call() is the script's second line.
            Assert.Equal(2, (int) error["data"]["lineNumber"]);
            // objectId carries 'logic', the name of logic.py without its extension.
            Assert.Equal("logic", (string) error["data"]["objectId"]);
            Assert.Contains("undefined_call", (string) error["data"]["text"]);
        }

        [Fact]
        public void TheScriptTelemetryReportsOnlyTheLinesOfTheScenesModule()
        {
            using StreamReader pipe = StartWithPipe("import clr\nx = 1\n");
            PlayerLoopRunner.Run(1.5f);

            // Successive ScriptExecutionLine messages list the executed lines so far: first [1],
            // then [1, 2].
            Assert.Equal(new[] { 1 }, Next(pipe, "ScriptExecutionLine")["data"].Values<int>());
            Assert.Equal(new[] { 1, 2 }, Next(pipe, "ScriptExecutionLine")["data"].Values<int>());
        }

        /// <summary>Starts a project whose scene runs this Python logic, connected to a host's pipe; returns the host's end.</summary>
        private static StreamReader StartWithPipe(string code)
        {
            // A fresh GUID in the name keeps facts from colliding on a pipe name.
            string pipeName = "client-test-" + Guid.NewGuid().ToString("N");
            // The pipe is in-only because the test only reads what the client writes.
            var server = new NamedPipeServerStream(pipeName, PipeDirection.In);
            // The wait starts before Client.Start, so the task completes once the client opens the
            // pipe during its start.
            Task connected = server.WaitForConnectionAsync();
            // --pipe passes the pipe name to the start, and the index merge gives scene 1 the
            // PythonLogic 'logic.py'.
            Client.Start(WriteProject("{Scenes: [{PythonLogic: 'logic.py'}]}", ("logic.py", System.Text.Encoding.UTF8.GetBytes(code))), "--pipe", pipeName);
            // The fact fails if the client has not connected within five seconds.
            Assert.True(connected.Wait(5000));
            // The reader disposes the server stream when the caller's using ends.
            return new StreamReader(server);
        }

        /// <summary>The next message of that type on the host's pipe.</summary>
        private static JObject Next(StreamReader reader, string type)
        {
            JObject message;
            do
            {
                Task<string> line = reader.ReadLineAsync();
                // Each read gets five seconds; a late line fails the fact instead of hanging it.
                Assert.True(line.Wait(5000));
                // Each line is one JSON object; lines of other types are read and dropped until
                // the loop ends.
                message = JObject.Parse(line.Result);
            }
            while ((string) message["type"] != type);

            return message;
        }

        [Fact]
        public void TheDesktopPointerServesBothHands()
        {
            Client.Start(WriteProject("{}"));
            InputAdapter input = InputAdapter.Instance;

            PointerManager pointer = input.PointerController.Right;
            // On the desktop both hands share one pointer manager of the desktop type.
            Assert.IsType<DesktopPointerController.DesktopPointerManager>(pointer);
            Assert.Same(pointer, input.PointerController.Left);
            // Setting IsMenuOpened on it has no effect; it reads false afterwards.
            pointer.IsMenuOpened = true;
            Assert.False(pointer.IsMenuOpened);

            // A new GameObject carrying the desktop appearance component serves as the hand.
            var hand = new GameObject("Hand", typeof(DesktopInteractControllerAppearanceComponent));
            InteractControllerAppearance appearance = new SpectatorAdapter().PlayerAppearance.ControllerAppearance.GetFrom(hand);
            // The adapter's property writes through to the component's hideControllerOnGrab field.
            appearance.HideControllerOnGrab = true;
            Assert.True(hand.GetComponent<DesktopInteractControllerAppearanceComponent>().hideControllerOnGrab);
            appearance.DestroyComponent();
            // The component is gone only after one player loop step; Unity's bool conversion makes
            // a destroyed component false.
            PlayerLoopRunner.Step();
            Assert.False(hand.GetComponent<DesktopInteractControllerAppearanceComponent>());
        }

        [Fact]
        public void AGrabIntoTheFullHandFirstDropsWhatItHolds()
        {
            Client.Start(WriteProject("{}"));
            var drops = 0;
            // Counts ungrabs of the table with InstanceId 1 only.
            GameStateData.GetObjectControllerInSceneById(1).Wrapper.GetBehaviour<InteractionBehaviour>().OnObjectUnGrabbed += (hand, sender) => drops++;

            // Grabbing table 2 with the same hand that holds table 1 drops table 1 exactly once.
            Client.Type("grab 1", "grab 2");

            Assert.Equal(1, drops);
        }
    }
}
