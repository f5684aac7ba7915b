/*
 * Tests the scene-logic runtime through a small SceneLogic subclass that records in Calls whatever
 * reaches it. Run opens scene 1 with objects 3 and 4 and object 5 parented to 4, starts the logic
 * and lets 0.05 seconds pass, after which the variables, event bindings and collision handlers are
 * in place. Each test then drives inputs or frames through the LogicScenes helpers and checks
 * Calls or the captured log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using Xunit;
using static PlatformTests.LogicScenes;

namespace PlatformTests
{
    /// <summary>The rules of the scene-logic runtime that the scenes rest on.</summary>
    public class LogicRuntimeTests
    {
        /// <summary>
        /// Count is a LogicVariable field the runtime fills in; PrepareScene notes whether it
        /// already exists, Setup subscribes Changed to it, and Events binds handlers by method name
        /// to objects 3 and 4.
        /// </summary>
        public class RuleLogic : SceneLogic
        {
            public LogicVariable Count;
            public readonly List<string> Calls = new List<string>();

            protected override IEnumerator PrepareScene()
            {
                Calls.Add("prepare " + (Count != null));
                yield return null;
                yield return true;
            }

            protected override void Setup() => Count.ValueChanged += Changed;

            protected override void OnPlatformModeChangedToVr() => Calls.Add("vr");

            protected override void Events()
            {
                // Object 3's use event goes to "Used", which has two overloads; the binding picks
                // the one taking hand and sender, as the third test checks.
                LogicUtils.AddEventHandler(this, Collection.Get(3).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "Used");
                // Object 4's use handler throws, for the logging test.
                LogicUtils.AddEventHandler(this, Collection.Get(4).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "Throws");
                // The object itself has no ButtonPressed event; the binding is expected to log
                // that rather than fail.
                LogicUtils.AddEventHandler(this, Collection.Get(4), "ButtonPressed", "Used");
                // Object 4 is registered as the first side and 3 as the second, so Touch records
                // "4 3".
                CollisionDispatcher.AddCollisionStartHandler(Collection.Get(4), Collection.Get(3), new CollisionDispatcher.CollisionHandler((first, second) => Touch("start", first, second)));
                CollisionDispatcher.AddCollisionEndHandler(Collection.Get(4), Collection.Get(3), new CollisionDispatcher.CollisionHandler((first, second) => Touch("end", first, second)));
            }

            public IEnumerator Changed(object oldValue, object newValue)
            {
                Calls.Add($"changed {oldValue} {newValue}");
                yield break;
            }

            public IEnumerator Used()
            {
                Calls.Add("used without arguments");
                yield break;
            }

            public IEnumerator Used(object hand, Wrapper sender)
            {
                Calls.Add("used " + sender.GetObjectController().Id);
                yield break;
            }

            public IEnumerator Throws(object hand, Wrapper sender)
            {
                Varwin.BlocklyLogger.EnterScope("scope-9").Log("block-7");
                throw new InvalidOperationException("boom");
            }

            private IEnumerator Touch(string phase, dynamic first, dynamic second)
            {
                Calls.Add($"{phase} {first.GetObjectController().Id} {second.GetObjectController().Id}");
                yield break;
            }
        }

        private static RuleLogic Run()
        {
            // Scene 1, no logic assembly, objects 3 and 4 at x 6 and 8, and object 5 as a child of
            // 4.
            Open(1, null, new[] { 3, 4 }, (5, 4));
            var logic = new GameObject("Logic").AddComponent<RuleLogic>();
            logic.Run();
            Frames(0.05f);
            return logic;
        }

        [Fact]
        public void VariablesAreMadeBeforePreparationEachChangeRunsTheHandlersAndModesReachTheLogic()
        {
            RuleLogic logic = Run();
            Assert.Equal(1, VMath.Sum(logic.Count.Value, 1));
            Assert.True(VCompare.Equals(logic.Count.Value, 0));

            logic.Count.Value = 2;
            logic.Count.Value = 2;
            Evvavo.ProjectData.PlatformMode = Evvavo.PlatformMode.VR;
            Evvavo.ProjectData.PlatformMode = Evvavo.PlatformMode.Desktop;
            // Setting 2 twice records one change, with the old value formatting as empty, hence
            // the double space; switching to VR and back records only "vr", the only mode hook
            // RuleLogic overrides.
            Assert.Equal(new[] { "prepare True", "changed  2", "vr" }, logic.Calls);
        }

        [Fact]
        public void CollectionFindsObjectsByIdTypeAndParentAndGroupsHandCallsOn()
        {
            RuleLogic logic = Run();
            dynamic tables = logic.Collection.Get("Varwin.Types.CoffeeTable_309780a1ff564d96b6f4ff51f7cfe670.CoffeeTableWrapper");
            // The wrapper type name matches all three instances, 3, 4 and 5, since each is made
            // from prefab 1.
            Assert.Equal(3, tables.Count);
            Assert.Same(Get(5), logic.Collection.GetChildren(Get(4))[0]);
            Assert.Null(logic.Collection.Get(99L));

            // Calls on the group apply to each member: every table teleports to object 3 and every
            // table stops being kinematic.
            tables.GetBehaviour<MotionBehaviour>().TeleportTo(Get(3));
            tables.GetBehaviour<PhysicsBehaviour>().KinematicSetter = PhysicsBehaviour.Kinematic.Disabled;
            Assert.Equal(At(3).position, At(4).position);
            Assert.False(At(5).GetComponent<Rigidbody>().isKinematic);
            logic.Collection.GetChildren(Get(4)).Deactivate();
            Assert.False(Shown(5));
        }

        [Fact]
        public void EventsBindTheHandlerByNameAndParameterCountAndLogWhatIsMissing()
        {
            RuleLogic logic = Run();
            Input("use", 3);
            Assert.Contains("used 3", logic.Calls);
            Assert.DoesNotContain("used without arguments", logic.Calls);
            Assert.True(Logged("has no event ButtonPressed"));
        }

        [Fact]
        public void CollisionsRunTheStartAndEndHandlersWithTheFirstSideFirst()
        {
            RuleLogic logic = Run();
            At(3).GetComponent<Collider>().isTrigger = true;
            At(4).gameObject.AddComponent<Rigidbody>().isKinematic = true;
            // Object 3 is a trigger and 4 a kinematic body, so moving 4 onto 3 and then away gives
            // one enter and one exit over the two frame runs.
            At(4).position = At(3).position;
            Frames(0.05f);
            At(4).position = Vector3.up * 10;
            Frames(0.05f);
            Assert.Equal(new[] { "start 4 3", "end 4 3" }, logic.Calls.FindAll(x => x.Contains(" 4 ")));
        }

        [Fact]
        public void AThrowingHandlerIsLoggedWithItsBlockScopeAndTheSceneGoesOn()
        {
            RuleLogic logic = Run();
            Input("use", 4);
            Input("use", 3);
            // The logged line carries the scope and block set through BlocklyLogger just before
            // the throw, followed by the exception message.
            Assert.True(Logged("scope scope-9, block block-7: boom"));
            Assert.Contains("used 3", logic.Calls);
        }

        [Fact]
        public void UngrabDropsOnlyTheObjectOfThatId()
        {
            Run();
            Input("grab", 3);
            // Ungrabbing 4, which is not held, must leave object 3 in the right hand.
            Input("ungrab", 4);
            Assert.Same(Get(3), Me.RightHandObject);
            Input("ungrab", 3);
            Assert.Null(Me.RightHandObject);
        }

        [Fact]
        public void ANegativeDistanceMovesBackward()
        {
            RuleLogic logic = Run();
            logic.StartCoroutine(Get(3).GetBehaviour<MotionBehaviour>().MoveByAxisByTime(MotionBehaviour.Axis.X, -2, 0.5f));
            Frames(1);
            // Object 3 starts at x 6; moving −2 along X over 0.5 seconds, with a full second of
            // frames, ends at x 4.
            Assert.Equal(4f, At(3).position.x, 3);
        }

        [Fact]
        public void ListsCountFromZeroIndexOfFromOneAndRandomIntKeepsBothEnds()
        {
            var list = new List<object> { "a", "b" };
            VList.SetItem(list, 0, "c", true);
            Assert.Equal("c", VList.GetItem(list, 0, true));
            Assert.Equal(2, VList.GetItemIndexOf(list, "b"));
            Assert.Equal(0, VList.GetItemIndexOf(list, "c"));

            var seen = new HashSet<int>();
            for (int i = 0; i < 200; i++)
            {
                // 200 draws from 1 to 3 must include both ends; the chance of missing any one
                // value is about 3 × (2/3)^200, which is negligible.
                seen.Add(VMath.RandomInt(1, 3));
            }

            Assert.Equal(new HashSet<int> { 1, 2, 3 }, seen);
        }

        [Fact]
        public void TheStartRunsTheProjectsLogicSceneAndQuitsOnTypedQuit()
        {
            TextReader input = Console.In;
            TextWriter error = Console.Error;
            var errors = new StringWriter();
            // The typed lines become the program's stdin: an unknown action, then quit; stderr is
            // captured, and both streams are restored in finally.
            Console.SetIn(new StringReader("jump 9\nquit\n"));
            Console.SetError(errors);
            try
            {
                Scenes.Reset();
                // The program opens scene 51 of the example project with a 30-second limit and
                // must return 0.
                Assert.Equal(0, Evvavo.Client.Program.Main(new[] { Scenes.ExampleProject, "--scene", "51", "--seconds", "30" }));
            }
            finally
            {
                Console.SetIn(input);
                Console.SetError(error);
            }

            Assert.Contains("unknown input: jump 9", errors.ToString());
            // Quit ended the run before the 30-second limit was reached.
            Assert.True(Time.unscaledTime < 30);
            Assert.Equal("LogicOfScene51", SceneLogic.Current.GetType().Name);
        }
    }
}
