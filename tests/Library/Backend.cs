using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Evvavo;
using PlatformServer;
using UnityEngine;
using Xunit;

namespace PlatformTests
{
    /// <summary>
    /// The backend's stand-in started on 127.0.0.1 from stubs/server/data, fresh for each test, with
    /// the client's Settings.ApiHost pointing at it.
    /// </summary>
    public static class Backend
    {
        private static LibraryServer _server;

        public static void Start()
        {
            Stop();
            _server = new LibraryServer(Path.Combine(Scenes.RepoRoot, "stubs", "server", "data"));
            _server.Start();
            Settings.Instance.ApiHost = _server.Url;
        }

        public static void Stop()
        {
            _server?.Dispose();
            _server = null;
        }

        /// <summary>
        /// Steps frames until the condition holds (requests are answered in real time).
        /// </summary>
        public static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!until() && DateTime.Now < end)
            {
                PlayerLoopRunner.Step();
                Thread.Sleep(2);
            }

            Assert.True(until());
        }

        public static void Admin(string change, string json) =>
            new HttpClient().PostAsync($"{_server.Url}/admin/{change}", new StringContent(json, Encoding.UTF8)).Result.EnsureSuccessStatusCode();
    }
}
