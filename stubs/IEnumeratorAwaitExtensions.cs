// Stand-in of the AsyncAwaitUtil plug-in's awaiters: an awaited yield instruction resumes the method on the frame loop once it is done.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class IEnumeratorAwaitExtensions
{
    private static Runner s_Runner;

    /// <summary>
    /// Unlike the plug-in, this stub awaits only WaitForSeconds.
    /// </summary>
    public static Awaiter GetAwaiter(this WaitForSeconds instruction) => new Awaiter(instruction);

    public sealed class Awaiter : INotifyCompletion
    {
        private readonly YieldInstruction m_Instruction;

        internal Awaiter(YieldInstruction instruction) => m_Instruction = instruction;

        public bool IsCompleted { get; private set; }

        public void GetResult()
        {
        }

        public void OnCompleted(Action continuation)
        {
            if (!s_Runner)
            {
                s_Runner = new GameObject("AsyncCoroutineRunner").AddComponent<Runner>();
            }

            s_Runner.StartCoroutine(Wait(continuation));
        }

        private IEnumerator Wait(Action continuation)
        {
            yield return m_Instruction;
            IsCompleted = true;
            continuation();
        }
    }

    private class Runner : MonoBehaviour
    {
    }
}
