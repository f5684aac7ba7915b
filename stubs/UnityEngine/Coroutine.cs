// Stand-in of Unity's Coroutine: a running IEnumerator driven by the frame loop, with nested routines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase
        {
            Fixed,
            Update,
            EndOfFrame
        }

        internal static readonly List<Coroutine> s_running = new List<Coroutine>();
        private static int s_tick;
        private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        private readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        private object m_wait;
        private float m_resumeAt;
        private int m_frame, m_tickSeen;
        private bool m_done;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
            m_stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            s_running.Add(c);
            c.Advance();
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_running.ToArray())
            {
                if (c.m_owner == (object)owner && match(c))
                {
                    c.m_done = true;
                    s_running.Remove(c);
                }
            }
        }

        internal static void RunPhase(Phase phase)
        {
            int tick = ++s_tick;
            foreach (Coroutine c in s_running.ToArray())
            {
                if (!c.m_done && c.m_tickSeen != tick && c.Ready(phase))
                {
                    c.Advance();
                }
            }
        }

        private bool Ready(Phase phase)
        {
            switch (m_wait)
            {
                case WaitForEndOfFrame _:
                    return phase == Phase.EndOfFrame;
                case WaitForFixedUpdate _:
                    return phase == Phase.Fixed;
                case WaitForSeconds _:
                    return phase == Phase.Update && Time.frameCount > m_frame && Time.time >= m_resumeAt;
                case Coroutine c:
                    return phase == Phase.Update && c.m_done;
                default:
                    return phase == Phase.Update && Time.frameCount > m_frame;
            }
        }

        /// <summary>Runs the routine (and the routines it nests) up to its next wait.</summary>
        private void Advance()
        {
            m_tickSeen = s_tick;
            m_frame = Time.frameCount;
            while (!m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, m_owner);
                    Finish();
                    return;
                }

                if (m_done)
                {
                    return;
                }

                if (!more)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0)
                    {
                        Finish();
                        return;
                    }

                    continue;
                }

                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    m_stack.Push(nested);
                    continue;
                }

                if (yielded is Coroutine child && child.m_done)
                {
                    continue;
                }

                if (yielded is WaitForSeconds w)
                {
                    m_resumeAt = Time.time + w.m_Seconds;
                }

                m_wait = yielded;
                return;
            }
        }

        private void Finish()
        {
            m_done = true;
            s_running.Remove(this);
            foreach (Coroutine c in s_running.ToArray())
            {
                if (!c.m_done && c.m_wait == this)
                {
                    c.Advance();
                }
            }
        }
    }
}
