/*
 * Checks that coroutines on a MonoBehaviour resume in the frames the player loop gives them. Each
 * kind of yield is followed by a note tagged with the frame count, and the tests compare the log
 * with the expected frames. One test runs the loop for 0.2 s, sets a flag and steps once more. The
 * other freezes scaled time, then toggles the object's active state to show that its coroutines
 * are stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Program.Tests.Stubs
{
    public class CoroutineTests
    {
        private class Host : MonoBehaviour
        {
            public readonly List<string> Log = new List<string>();
            public bool Flag;

            /// <summary>
            /// Tagging each note with Time.frameCount lets the asserts pin down the frame in which
            /// each yield resumed, e.g. "null@1" is one frame after the start at frame 0.
            /// </summary>
            private void Note(string what) => Log.Add(what + "@" + Time.frameCount);

            /// <summary>
            /// Each yield is a different kind of wait, and the note after each one records when it
            /// resumed; WaitUntil blocks until the test sets Flag.
            /// </summary>
            public IEnumerator Main()
            {
                Note("start");
                yield return null;
                Note("null");
                yield return Nested();
                Note("nested");
                // Yielding the Coroutine returned by StartCoroutine waits for Child to finish,
                // while the yield of Nested above runs that iterator as part of Main.
                yield return StartCoroutine(Child());
                Note("child");
                yield return new WaitUntil(() => Flag);
                Note("until");
                yield return new WaitForEndOfFrame();
                Note("end");
            }

            private IEnumerator Nested()
            {
                yield return new WaitForSeconds(0.04f);
            }

            private IEnumerator Child()
            {
                // The second test never reaches this realtime wait, because at timeScale 0 the
                // scaled wait in Nested does not end.
                yield return new WaitForSecondsRealtime(0.04f);
            }
        }

        /// <summary>
        /// Each test starts from a reset loop, so the frame count begins at 0 as the "start@0"
        /// entries expect.
        /// </summary>
        public CoroutineTests() => PlayerLoopRunner.Reset();

        [Fact]
        public void YieldsWaitAsTheEngineDoes()
        {
            var host = new GameObject("h").AddComponent<Host>();
            host.StartCoroutine(host.Main());
            PlayerLoopRunner.Run(0.2f);
            // 0.2 s at 1/60 s per frame is 12 frames, so WaitUntil has only seen false so far and
            // first sees true in the step after, frame 13.
            host.Flag = true;
            PlayerLoopRunner.Step();
            // 0.04 s ends within the third frame of 1/60 s after the wait began; the WaitUntil resumes in frame 13 and WaitForEndOfFrame at its end.
            Assert.Equal(new[] { "start@0", "null@1", "nested@4", "child@7", "until@13", "end@13" }, host.Log);
        }

        [Fact]
        public void ScaledWaitsStopWithTimeAndCoroutinesStopWithTheObject()
        {
            var host = new GameObject("h").AddComponent<Host>();
            // With timeScale 0 the scaled WaitForSeconds in Nested never elapses, so a full second
            // of loop leaves Main stuck after the "null" note.
            Time.timeScale = 0f;
            host.StartCoroutine(host.Main());
            PlayerLoopRunner.Run(1f);
            Assert.Equal(new[] { "start@0", "null@1" }, host.Log);

            Time.timeScale = 1f;
            // Deactivating the object stops its coroutines and reactivating does not restart them,
            // so another second at normal time adds no notes.
            host.gameObject.SetActive(false);
            host.gameObject.SetActive(true);
            PlayerLoopRunner.Run(1f);
            Assert.Equal(2, host.Log.Count);
        }
    }
}
