/*
 * Records into a shared static list the order in which the player loop calls a component's
 * lifecycle methods. The constructor resets the loop and clears the list before each test. The
 * tests add a component, step frames, toggle activity and destroy, then compare the whole recorded
 * sequence. Another test covers a component that is added under an inactive parent and disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Program.Tests.Stubs
{
    public class LifecycleTests
    {
        /// <summary>
        /// Static so the nested Recorder can append to it without a reference to the test; sharing
        /// it depends on tests running one at a time.
        /// </summary>
        private static readonly List<string> Calls = new List<string>();

        private class Recorder : MonoBehaviour
        {
            private void Awake() => Calls.Add("Awake");
            private void OnEnable() => Calls.Add("OnEnable");
            private void Start() => Calls.Add("Start");
            private void FixedUpdate() => Calls.Add("FixedUpdate");
            private void Update() => Calls.Add("Update");
            private void LateUpdate() => Calls.Add("LateUpdate");
            private void OnDisable() => Calls.Add("OnDisable");
            private void OnDestroy() => Calls.Add("OnDestroy");
        }

        public LifecycleTests()
        {
            PlayerLoopRunner.Reset();
            Calls.Clear();
        }

        [Fact]
        public void EngineDrivesTheMagicMethodsInOrder()
        {
            var go = new GameObject("a");
            go.AddComponent<Recorder>();
            // Awake and OnEnable run inside AddComponent itself, before any frame is stepped.
            Assert.Equal(new[] { "Awake", "OnEnable" }, Calls);
            PlayerLoopRunner.Step();
            PlayerLoopRunner.Step();
            // The first step gives Start before the first Update, with no FixedUpdate; the second
            // begins with FixedUpdate before Update and LateUpdate.
            Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "FixedUpdate", "Update", "LateUpdate" }, Calls);

            Calls.Clear();
            go.SetActive(false);
            // Stepping while inactive calls nothing: the entry expected after OnDisable is the
            // OnEnable from reactivation.
            PlayerLoopRunner.Step();
            go.SetActive(true);
            Object.Destroy(go);
            // Object.Destroy is deferred, so right after it the object still compares non-null.
            Assert.True(go != null);
            PlayerLoopRunner.Step();
            // The destroy is processed after the frame's first phase (here a fixed step).
            Assert.Equal(new[] { "OnDisable", "OnEnable", "FixedUpdate", "OnDisable", "OnDestroy" }, Calls);
            // Once the destroy is processed, both the overloaded == and the bool conversion treat
            // the object as null, though the C# reference is still held.
            Assert.True(go == null);
            Assert.False(go);
        }

        [Fact]
        public void AddComponentOnInactiveParentDefersAwakeUntilActive()
        {
            var parent = new GameObject("p");
            parent.SetActive(false);
            var child = new GameObject("c");
            child.transform.SetParent(parent.transform);
            var recorder = child.AddComponent<Recorder>();
            // Disabled before any step, so no OnEnable is owed when the parent later becomes
            // active.
            recorder.enabled = false;
            PlayerLoopRunner.Step();
            Assert.Empty(Calls);

            parent.SetActive(true);
            PlayerLoopRunner.Step();
            // After the parent is activated and one step runs, only Awake has happened; the
            // disabled component gets neither OnEnable nor Start.
            Assert.Equal(new[] { "Awake" }, Calls);
            recorder.enabled = true;
            PlayerLoopRunner.Step();
            // After enabling and one step, OnEnable and Start come before a full frame of
            // FixedUpdate, Update and LateUpdate.
            Assert.Equal(new[] { "Awake", "OnEnable", "Start", "FixedUpdate", "Update", "LateUpdate" }, Calls);
        }
    }
}
