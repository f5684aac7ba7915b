// The engine player's frame loop (our own type): drives Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI and destroys.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoopRunner
    {
        /// <summary>Length of one frame in unscaled seconds.</summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>Set by the physics stand-in: simulates one fixed step.</summary>
        public static Action<float> PhysicsStep;

        /// <summary>Runs at the start of every frame, before any script.</summary>
        public static event Action EarlyUpdate;

        /// <summary>True once Application.Quit went through; Run stops then.</summary>
        public static bool QuitRequested { get; private set; }

        public static void Step()
        {
            Time.s_unscaledDeltaTime = FrameTime;
            Time.s_unscaledTime += FrameTime;
            Time.s_deltaTime = FrameTime * Time.timeScale;
            Time.s_time += Time.s_deltaTime;
            Time.frameCount++;
            EarlyUpdate?.Invoke();
            RunStarts();
            while (Time.timeScale > 0f && Time.s_fixedTime + Time.fixedDeltaTime <= Time.s_time + 1e-5f)
            {
                Time.s_fixedTime += Time.fixedDeltaTime;
                Time.s_inFixed = true;
                try
                {
                    RunAll("FixedUpdate");
                    PhysicsStep?.Invoke(Time.fixedDeltaTime);
                    Coroutine.RunPhase(Coroutine.Phase.Fixed);
                }
                finally
                {
                    Time.s_inFixed = false;
                }

                Object.ProcessDestroys(false);
            }

            RunStarts();
            RunAll("Update");
            Coroutine.RunPhase(Coroutine.Phase.Update);
            Object.ProcessDestroys(false);
            RunAll("LateUpdate");
            Object.ProcessDestroys(false);
            RunAll("OnGUI");
            Coroutine.RunPhase(Coroutine.Phase.EndOfFrame);
            Object.ProcessDestroys(false);
            Input.EndFrame();
        }

        /// <summary>Steps frames for the given unscaled time, until <paramref name="stop"/> says so or the application quits.
        /// Returns true when stopped by the condition.</summary>
        public static bool Run(float seconds, Func<bool> stop = null)
        {
            float end = Time.s_unscaledTime + seconds;
            while (Time.s_unscaledTime < end - 1e-6f && !QuitRequested)
            {
                if (stop != null && stop())
                {
                    return true;
                }

                Step();
            }

            return stop != null && stop();
        }

        /// <summary>Destroys every object and resets the clocks, input and quit state (with its handlers and the opened URL).</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_all.ToArray())
            {
                if (go.transform.m_parent == null)
                {
                    Object.DestroyImmediate(go);
                }
            }

            Object.s_pendingDestroy.Clear();
            Coroutine.s_running.Clear();
            Time.Reset();
            Input.Reset();
            Application.Reset();
            QuitRequested = false;
        }

        internal static void Quit()
        {
            foreach (MonoBehaviour mb in GameObject.s_all.SelectMany(g => g.m_components).OfType<MonoBehaviour>().ToArray())
            {
                Component.Call(mb, "OnApplicationQuit");
            }

            QuitRequested = true;
        }

        private static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (Component c in Snapshot())
                {
                    if (!c.m_started && c.Running)
                    {
                        c.m_started = any = true;
                        if (Component.Call(c, "Start") is IEnumerator routine && c is MonoBehaviour mb)
                        {
                            mb.StartCoroutine(routine);
                        }
                    }
                }
            }
        }

        private static void RunAll(string method)
        {
            foreach (Component c in Snapshot())
            {
                if (c.m_started && c.Running && Component.Has(c, method))
                {
                    Component.Call(c, method);
                }
            }
        }

        private static Component[] Snapshot() => Component.s_live.OrderBy(c => Component.Magic(c.GetType()).Order).ToArray();
    }
}
