/*
 * Checks object wrappers spawned by Scenes.Spawn. It covers how generated bindings reach their
 * components, how the pass-through flags map to the renderer, the active state and the interaction
 * switches, and how some objects hide their visuals outside edit mode. It then runs the start on
 * the example project and checks its printed listing and parent links, and ends with the value
 * conversion and exception-logging helpers. Each fact that spawns begins with Scenes.Reset, the
 * edit-mode ones with GameMode.Edit.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evvavo;
using Evvavo.Client;
using UnityEngine;
using Varwin;
using Varwin.Public;
using Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670;
using Varwin.Types.ParkBench_555c7bb82aea48a8a28853510dcf8c18;
using Varwin.Types.SMEnvPathTile01_9dc5ac5a13264bbc85adbdbf74535d2f;
using Varwin.Types.TeleportAreaCustom_fbd3513bc58943f39f3cec54aba7821d;
using Varwin.Types.VEmptyObject_c4fb24282d184af6b794d36116457969;
using Xunit;

namespace PlatformTests
{
    public class ObjectCoreTests
    {
        [Fact]
        public void BindingOnlyTypeReachesItsComponentThroughTheWrapper()
        {
            Scenes.Reset();
            var wrapper = Scenes.Spawn<SMEnvPathTile01Wrapper>("Varwin.Types.SMEnvPathTile01_9dc5ac5a13264bbc85adbdbf74535d2f.SMEnvPathTile01");

            // The binding field and the descriptor sit on the same GameObject, and that object
            // maps back to the very same wrapper.
            Assert.NotNull(wrapper.VarwinObject_0);
            Assert.Same(wrapper.VarwinObjectDescriptor.gameObject, wrapper.VarwinObject_0.gameObject);
            Assert.Same(wrapper, wrapper.GetGameObject().GetWrapper());
        }

        [Fact]
        public void TypedBindingCastsItsOwnComponent()
        {
            Scenes.Reset();
            var wrapper = Scenes.Spawn<CoffeeTableWrapper>("Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTable");

            // The generated field holds the CoffeeTable component itself, not a base type.
            Assert.IsType<CoffeeTable>(wrapper.CoffeeTable);
        }

        [Fact]
        public void PassThroughFlagsShowHideAndAllowInteractions()
        {
            Scenes.Reset();
            var bench = Scenes.Spawn<ParkBenchWrapper>("Varwin.Types.ParkBench_555c7bb82aea48a8a28853510dcf8c18.ParkBench");
            Renderer renderer = bench.GetGameObject().GetComponent<Renderer>();

            // IsObjectActive false only disables the renderer; the GameObject stays active.
            bench.IsObjectActive = false;
            Assert.False(renderer.enabled);
            Assert.True(bench.GetGameObject().activeSelf);
            bench.IsObjectActive = true;
            Assert.True(renderer.enabled);

            // IsObjectEnabled false deactivates the GameObject itself, and the getter reads that
            // back.
            bench.IsObjectEnabled = false;
            Assert.False(bench.GetGameObject().activeInHierarchy);
            Assert.False(bench.IsObjectEnabled);

            // Each interaction flag set on the wrapper reaches the same flag on the object it
            // wraps.
            bench.GrabEnabled = false;
            bench.UseEnabled = false;
            bench.TouchEnabled = false;
            Assert.False(bench.VarwinObject.GrabEnabled || bench.VarwinObject.UseEnabled || bench.VarwinObject.TouchEnabled);
        }

        [Fact]
        public void TeleportAreaShowsItsRendererOnlyInEditMode()
        {
            Scenes.Reset(GameMode.Edit);
            var area = Scenes.Spawn<TeleportAreaCustomWrapper>("Varwin.Types.TeleportAreaCustom_fbd3513bc58943f39f3cec54aba7821d.TeleportAreaCustom");
            PlayerLoopRunner.Step();
            Renderer renderer = area.TeleportAreaCustom_0.GetComponent<MeshRenderer>();

            // The renderer follows ProjectData.GameMode on assignment, with no further loop step.
            ProjectData.GameMode = GameMode.Play;
            Assert.False(renderer.enabled);
            ProjectData.GameMode = GameMode.Edit;
            Assert.True(renderer.enabled);
        }

        [Fact]
        public void EmptyObjectShowsItsMarkerOnlyInEditMode()
        {
            Scenes.Reset(GameMode.Edit);
            var empty = Scenes.Spawn<VEmptyObjectWrapper>("Varwin.Types.VEmptyObject_c4fb24282d184af6b794d36116457969.VEmptyObject");
            VEmptyObject marker = empty.VEmptyObject_3122f1a3;
            // In edit mode both the model and the collider are on; play mode turns both off, and
            // edit mode restores them.
            Assert.True(marker.Model.activeSelf && marker.Collider.enabled);

            ProjectData.GameMode = GameMode.Play;
            Assert.False(marker.Model.activeSelf || marker.Collider.enabled);
            ProjectData.GameMode = GameMode.Edit;
            Assert.True(marker.Model.activeSelf && marker.Collider.enabled);
        }

        [Fact]
        public void StartSpawnsTheExampleProjectWithNestedObjects()
        {
            Scenes.Reset();
            var output = new StringWriter();
            TextWriter original = System.Console.Out;
            System.Console.SetOut(output);
            try
            {
                // Main runs the example project with --seconds 0.1 and must return 0; its printed
                // lines are checked below.
                Assert.Equal(0, Evvavo.Client.Program.Main(new[] { Scenes.ExampleProject, "--seconds", "0.1" }));
            }
            finally
            {
                System.Console.SetOut(original);
            }

            // Loading progress lines are dropped; the rest is one line per scene object plus one
            // more, and the player line reads "2\tPlayer".
            List<string> lines = output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Where(x => !x.StartsWith("loading ")).ToList();
            Assert.Equal(ProjectData.CurrentScene.SceneObjects.Count + 1, lines.Count);
            Assert.Contains(lines, x => x.StartsWith("2\tPlayer"));
            Assert.Contains(lines, x => x.Contains("CoffeeTableWrapper"));
            // PropLamp05 is nested under CoffeeTable both in its controller's Parent and in the
            // transform hierarchy.
            ObjectController books = GameStateData.GetObjectsInScene().First(x => x.Name == "PropLamp05");
            Assert.Equal("CoffeeTable", books.Parent.Name);
            Assert.Same(books.Parent.gameObject.transform, books.gameObject.transform.parent);
        }

        [Fact]
        public void ValidationConvertsNumbersOnlyAndWrapperCallsLogTheirErrors()
        {
            // Only numbers convert: the int 20 becomes 20f, while the string "20" and null are
            // rejected.
            Assert.True(Validation.ValidateAndConvert(20, typeof(float), out object converted));
            Assert.Equal(20f, converted);
            Assert.False(Validation.ValidateAndConvert("20", typeof(float), out _));
            Assert.False(Validation.ValidateAndConvert(null, typeof(float), out _));

            var errors = new List<string>();
            void OnLog(LogType type, string message) => errors.Add(message);
            // Log messages are collected only while the two helper calls run.
            Debug.LogReceived += OnLog;
            try
            {
                var gameObject = new GameObject("Failing");
                // Both helpers catch the exception; the function variant returns default(int),
                // which is 0.
                DebugUtils.ExecuteActionWithTryCatch(() => throw new System.InvalidOperationException("boom"), gameObject);
                Assert.Equal(0, DebugUtils.ExecuteFunctionWithTryCatch<int>(() => throw new System.InvalidOperationException("boom"), gameObject));
            }
            finally
            {
                Debug.LogReceived -= OnLog;
            }

            // Each call logs one error naming the GameObject and the exception message.
            Assert.Equal(2, errors.Count(x => x.Contains("Failing") && x.Contains("boom")));
        }
    }
}
