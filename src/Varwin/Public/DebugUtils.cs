/*
 * Wraps an action, a function or a coroutine so that an exception is written to the Unity log with
 * the object as context instead of reaching the caller. A failed function returns default(T), and
 * a failed coroutine just ends.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Varwin.Public
{
    /// <summary>
    /// Runs a wrapper's call into its object so that an exception is logged against the object
    /// and the scene logic goes on.
    /// </summary>
    public static class DebugUtils
    {
        public static void ExecuteActionWithTryCatch(Action action, GameObject gameObject)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                LogException(exception, gameObject);
            }
        }

        public static T ExecuteFunctionWithTryCatch<T>(Func<T> function, GameObject gameObject)
        {
            try
            {
                return function();
            }
            catch (Exception exception)
            {
                LogException(exception, gameObject);
                return default;
            }
        }

        /// <summary>
        /// C# forbids yield inside a try that has a catch, so the routine is stepped by hand and
        /// only MoveNext and Current sit inside the try.
        /// </summary>
        public static IEnumerator StartCoroutineWithTryCatch(IEnumerator routine, GameObject gameObject)
        {
            while (true)
            {
                object current;
                try
                {
                    if (!routine.MoveNext())
                    {
                        yield break;
                    }

                    current = routine.Current;
                }
                catch (Exception exception)
                {
                    LogException(exception, gameObject);
                    yield break;
                }

                // A nested IEnumerator is wrapped in turn, so errors inside it are caught too;
                // other yielded values, such as wait instructions, pass through unchanged.
                yield return current is IEnumerator nested ? StartCoroutineWithTryCatch(nested, gameObject) : current;
            }
        }

        private static void LogException(Exception exception, GameObject gameObject)
        {
            // Passing the object as context lets the editor select it when the log entry is
            // clicked.
            Debug.LogError($"Error in object \"{(gameObject ? gameObject.name : "null")}\": {exception}", gameObject);
        }
    }
}
