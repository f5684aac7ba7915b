/*
 * Starts the native engine once and pumps it every frame from Unity's player loop. TryInitialize
 * hooks Update into the EarlyUpdate phase. If the engine is not yet running, it then sets the
 * library search path, picks a new cache folder and initializes the engine. Update retries
 * initialization, runs the actions queued through Invoke, then calls the native Update. Invoke
 * only enqueues into a concurrent queue, so code outside the player loop can hand work to it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using UnityEngine;
using UnityEngine.LowLevel;
using UnityEngine.PlayerLoop;

namespace Evvavo.Cef
{
    public static class CefPlugin
    {
        private static string _cachePath;
        private static string _fullCachePath;

        public static bool IsInitialized => CefInterop.IsInitialized();

        public static void TryInitialize()
        {
            TrySubscribeToEvents();

            if (IsInitialized)
            {
                return;
            }

            var cefLogPath = Path.Combine(Path.GetDirectoryName(Application.consoleLogPath), "cef.log");
            var cefExecutablePath = CefPaths.GetExecutablePath();
            var currentLDPath = Environment.GetEnvironmentVariable("LD_LIBRARY_PATH") ?? "";
            var cefPlatformPath = Path.GetDirectoryName(cefExecutablePath);
            // The executable's folder goes ahead of the existing search path. With an empty
            // LD_LIBRARY_PATH, the value becomes that folder followed by a lone colon.
            Environment.SetEnvironmentVariable("LD_LIBRARY_PATH", cefPlatformPath + ":" + currentLDPath);

            // A new GUID on each initialization gives every run its own cache folder under the
            // temporary cache path.
            _fullCachePath = Path.Combine(Application.temporaryCachePath, $"cef_{Guid.NewGuid()}");
            _cachePath = "";

            Debug.Log($"Initialize cef. \n" +
                      $"Log path: {cefLogPath}\n" +
                      $"Executable path: {cefExecutablePath}\n" +
                      $"Cache path: {_fullCachePath}");
            CefInterop.Initialize(cefExecutablePath, cefLogPath, _cachePath, _fullCachePath);

            Debug.Log("Cef is initialized");
        }

        private static void TrySubscribeToEvents()
        {
            var loop = PlayerLoop.GetCurrentPlayerLoop();

            for (var i = 0; i < loop.subSystemList.Length; i++)
            {
                var system = loop.subSystemList[i];

                if (system.type == typeof(EarlyUpdate))
                {
                    // Removing the delegate before adding it keeps Update subscribed only once,
                    // although TryInitialize runs for each browser and again from Update.
                    system.updateDelegate -= Update;
                    system.updateDelegate += Update;
                }

                // PlayerLoopSystem is a struct, so the changed copy has to be written back into
                // the list and the loop set again.
                loop.subSystemList[i] = system;
            }

            PlayerLoop.SetPlayerLoop(loop);
        }

        private static void Update()
        {
            if (!IsInitialized)
            {
                TryInitialize();
            }

            while (_actions.TryDequeue(out var action))
            {
                try
                {
                    action?.Invoke();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }

            CefInterop.Update();
        }

        public static void Invoke(Action action)
        {
            _actions.Enqueue(action);
        }

        private static ConcurrentQueue<Action> _actions = new ConcurrentQueue<Action>();
    }
}
