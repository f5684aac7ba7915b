using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;
using Evvavo.WWW;

namespace Evvavo.Core
{
    /// <summary>
    /// Runs coroutines and waits for requests on a hidden object, calling back on the main thread.
    /// A failed request is logged and its callback is not called.
    /// </summary>
    public static class AsyncRunner
    {
        private static Runner _runner;

        private static Runner Instance
        {
            get
            {
                if (!_runner)
                {
                    _runner = new GameObject(nameof(AsyncRunner)).AddComponent<Runner>();
                    Object.DontDestroyOnLoad(_runner.gameObject);
                }

                return _runner;
            }
        }

        public static Coroutine Execute(IEnumerator routine) => Instance.StartCoroutine(routine);

        public static Coroutine Execute<T>(Task<T> request, Action<T> callback) => Execute(Wait(request, callback));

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
            RequestManager.Instance.Begin();
            yield return new WaitUntil(() => request.IsCompleted);
            RequestManager.Instance.End();
            if (request.IsFaulted)
            {
                Debug.LogError(request.Exception.GetBaseException().Message);
                CoreErrorManager.Error(request.Exception.GetBaseException());
                yield break;
            }

            callback?.Invoke(request.Result);
        }

        private class Runner : MonoBehaviour
        {
        }
    }
}
