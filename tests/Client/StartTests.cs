/*
 * Checks what the client's start does with its arguments and with the project it loads. The facts
 * cover bad arguments and broken projects, the host's lobby on the example project, and where
 * Python scene logic runs. The error cases call Program.Main directly with standard error
 * captured, resetting the scenes before each call. The other facts go through Client.Start and
 * read the printed screen.
 */
using System;
using System.IO;
using Evvavo.Core;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    public partial class ClientTests
    {
        [Fact]
        public void TheStartsErrorsPrintOneLineAndExitOne()
        {
            // ParentId 9 names no object in the scene, so loading this project fails its parent
            // check.
            string noParent = WriteProject("{Scenes: [{SceneObjects: [{ParentId: 9}]}]}");
            string unknownType = WriteProject("{Objects: [{Type: 'No.Such.Type'}]}");
            TextWriter original = Console.Error;
            try
            {
                // Each case pairs arguments with the start of the single error line expected.
                // noParent also carries the argument errors, so those must be reported before the
                // project's own fault.
                foreach ((string[] args, string message) in new[]
                         {
                             (new[] { noParent, "--mode", "fly" }, "--mode takes edit or play, not fly"),
                             (new[] { noParent, "--scene", "4" }, "No scene 4 in " + noParent),
                             (new[] { noParent + ".missing" }, "Could not find file"),
                             (new[] { noParent }, "Objects 1 have no parent in the scene"),
                             (new[] { unknownType }, "No wrapper for object type No.Such.Type")
                         })
                {
                    var errors = new StringWriter();
                    Console.SetError(errors);
                    Scenes.Reset();
                    // Each failure returns exit code 1 and writes exactly one non-empty line to
                    // standard error.
                    Assert.Equal(1, Evvavo.Client.Program.Main(args));
                    Assert.StartsWith(message, errors.ToString());
                    Assert.Single(errors.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
                }
            }
            finally
            {
                Console.SetError(original);
            }
        }

        [Fact]
        public void TheHostsLobbyHoldsTheProjectUntilStart()
        {
            // --host 7791 starts the client as host on that port, with scene 51 of the example
            // project.
            Client.Start(Scenes.ExampleProject, "--scene", "51", "--host", "7791");
            PlayerLoopRunner.Run(0.5f);
            string shown = Client.Type("show");
            Assert.Contains("screen Lobby", shown);
            // In the lobby, object 5 is listed as active and player object 2 does not exist yet.
            Assert.Contains("5 Mercury (3, 0, 0) active", shown);
            Assert.DoesNotContain("2 Player", shown);

            // After Start, the lobby is gone, object 5 is no longer listed that way, and player 2
            // appears.
            Client.Type("click Start");
            PlayerLoopRunner.Run(0.5f);
            shown = Client.Type("show");
            Assert.DoesNotContain("screen Lobby", shown);
            Assert.DoesNotContain("5 Mercury (3, 0, 0) active", shown);
            Assert.Contains("2 Player", shown);
        }

        [Fact]
        public void PythonLogicRunsInPlayModeOnlyAndASceneSwitchMovesItToTheNewScene()
        {
            // The index merge adds Sid and PythonLogic to scene 1 and appends scene 2 with no
            // objects.
            string project = WriteProject("{Scenes: [{Sid: 'first', PythonLogic: 'first.py'}, {Id: 2, Sid: 'second', PythonLogic: 'second.py', SceneObjects: []}]}",
                ("first.py", new byte[0]), ("second.py", new byte[0]));
            Client.Start(project, "--mode", "edit");
            // In edit mode no PythonSceneLogic exists.
            Assert.False(PythonSceneLogic.Instance);

            Client.Start(project);
            Assert.Equal("first", PythonSceneLogic.Instance.ModuleName);
            // After loading scene 2 and one step, a single logic object runs the second module,
            // and scene 1's tables are gone.
            Varwin.Scene.Load("second");
            PlayerLoopRunner.Step();

            Assert.Equal("second", PythonSceneLogic.Instance.ModuleName);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<PythonSceneLogic>());
            Assert.DoesNotContain("Coffee Table", Client.Type("show"));
        }
    }
}
