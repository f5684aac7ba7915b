using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Evvavo.WWW;

namespace Evvavo.Core
{
    /// <summary>
    /// Runs the platform's asynchronous work as coroutines on a host object that lives across
    /// scenes. A routine yields null to wait a frame; its result is the last other value it yields.
    /// </summary>
    public class AsyncRunner : MonoBehaviour
    {
        private static AsyncRunner _host;

        private static AsyncRunner Host
        {
            get
            {
                if (!_host)
                {
                    var gameObject = new GameObject(nameof(AsyncRunner));
                    DontDestroyOnLoad(gameObject);
                    _host = gameObject.AddComponent<AsyncRunner>();
                }

                return _host;
            }
        }

        public static Coroutine Execute(IEnumerator routine) => Host.StartCoroutine(routine);

        public static Coroutine Execute<T>(IEnumerator<T> routine, Action<T> callback) => Host.StartCoroutine(Run(routine, callback));

        /// <summary>
        /// Waits for a request to the backend; a failed one is logged and its callback not called.
        /// </summary>
        public static Coroutine Execute<T>(Task<T> request, Action<T> callback) => Host.StartCoroutine(Wait(request, callback));

        public static Coroutine Execute(RequestTexture request, Action<Texture2D> callback) =>
            Execute(request.Send(), bytes => callback(RequestTexture.ToTexture(bytes)));

        /// <summary>
        /// Lets the task run on (its awaits resume on the frame loop) and logs its failure.
        /// </summary>
        public static void Execute(Task task)
        {
            task.ContinueWith(x => Debug.LogException(x.Exception.InnerException), TaskContinuationOptions.OnlyOnFaulted);
        }

        private static IEnumerator Wait<T>(Task<T> request, Action<T> callback)
        {
            RequestManager.Instance.Add(request);
            yield return new WaitUntil(() => request.IsCompleted);
            if (request.IsFaulted)
            {
                Debug.LogError(request.Exception.GetBaseException().Message);
                CoreErrorManager.Error(request.Exception.GetBaseException());
                yield break;
            }

            callback?.Invoke(request.Result);
        }

        /// <summary>
        /// A routine that throws is reported to CoreErrorManager and its callback is not called.
        /// </summary>
        private static IEnumerator Run<T>(IEnumerator<T> routine, Action<T> callback)
        {
            T result = default;
            while (true)
            {
                try
                {
                    if (!routine.MoveNext())
                    {
                        break;
                    }
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                    CoreErrorManager.Error(exception);
                    yield break;
                }

                if (routine.Current == null)
                {
                    yield return null;
                }
                else
                {
                    result = routine.Current;
                }
            }

            callback?.Invoke(result);
        }
    }
}
